// Stands in for iText 7 (not served here): the layout document, which flows block elements down
// its pages (see DocumentRenderer), and the layout canvas, which lays them out in one box.
using System;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Xobject;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.Layout.Renderer;
using Paragraph = iText.Layout.Element.Paragraph;
using Rectangle = iText.Kernel.Geom.Rectangle;
using Chunk = iTextSharp.text.Chunk;
using Phrase = iTextSharp.text.Phrase;
using ColumnText = iTextSharp.text.pdf.ColumnText;

namespace iText.Layout
{
    /// <summary>Block elements flowed onto pages of the PDF document within the margins.</summary>
    public class Document
    {
        protected PdfDocument pdfDocument;
        private readonly DocumentRenderer renderer;
        private readonly float[] margins = { 36, 36, 36, 36 };
        internal readonly PageSize PageSize;
        internal PdfFont Font;
        internal float? FontSize;
        private bool closed;

        public Document(PdfDocument pdfDoc, PageSize pageSize)
        {
            pdfDocument = pdfDoc;
            PageSize = pageSize;
            pdfDoc.DefaultPageSize = pageSize;
            pdfDoc.LayoutDocument = this;
            renderer = new DocumentRenderer(this);
        }

        /// <summary>Adds the element below the content so far, starting new pages as needed.</summary>
        public Document Add(IBlockElement element)
        {
            CheckClosingStatus();
            renderer.Add(element);
            return this;
        }

        public PdfDocument GetPdfDocument() => pdfDocument;

        public DocumentRenderer GetRenderer() => renderer;

        /// <summary>The page's area inside the margins.</summary>
        public Rectangle GetPageEffectiveArea(PageSize pageSize)
        {
            return new Rectangle(margins[3], margins[2], pageSize.GetWidth() - margins[1] - margins[3], pageSize.GetHeight() - margins[0] - margins[2]);
        }

        public void SetMargins(float topMargin, float rightMargin, float bottomMargin, float leftMargin)
        {
            margins[0] = topMargin;
            margins[1] = rightMargin;
            margins[2] = bottomMargin;
            margins[3] = leftMargin;
        }

        public void SetTopMargin(float topMargin) => margins[0] = topMargin;

        public float GetTopMargin() => margins[0];

        public float GetRightMargin() => margins[1];

        public float GetBottomMargin() => margins[2];

        public float GetLeftMargin() => margins[3];

        public Document SetFont(PdfFont font)
        {
            Font = font;
            return this;
        }

        public Document SetFontSize(float fontSize)
        {
            FontSize = fontSize;
            return this;
        }

        /// <summary>Finishes open large tables and closes the PDF document.</summary>
        public void Close()
        {
            if (closed)
            {
                return;
            }

            renderer.Finish();
            closed = true;
            pdfDocument.Close();
        }

        protected void CheckClosingStatus()
        {
            if (closed)
            {
                throw new InvalidOperationException("Document was closed. It is impossible to execute action.");
            }
        }
    }

    /// <summary>Block elements laid out from the top of one box on a canvas; what does not fit is left out.</summary>
    public class Canvas
    {
        private readonly Kernel.Pdf.Canvas.PdfCanvas pdfCanvas;
        private readonly Rectangle rootArea;
        private float top;

        public Canvas(Kernel.Pdf.Canvas.PdfCanvas pdfCanvas, Rectangle rootArea)
        {
            this.pdfCanvas = pdfCanvas;
            this.rootArea = rootArea;
            top = rootArea.GetTop();
        }

        public Canvas(PdfFormXObject formXObject, PdfDocument pdfDocument)
            : this(new Kernel.Pdf.Canvas.PdfCanvas(formXObject, pdfDocument), formXObject.GetBBox())
        {
        }

        public Canvas Add(IBlockElement element)
        {
            var properties = (ElementProperties)element;
            var shift = properties.RelativePosition ?? new float[4];
            float dx = shift[0] - shift[2], dy = shift[3] - shift[1];
            var style = new Style();
            var converted = Converter.Convert(element, style, rootArea.GetWidth(), pdfCanvas.GetDocument());
            var column = new ColumnText(pdfCanvas.Content);
            // One point of slack below, so content measured to fill the box exactly still fits.
            column.SetSimpleColumn(rootArea.GetLeft() + dx, rootArea.GetBottom() + dy - 1, rootArea.GetRight() + dx, top + dy);
            column.AddElement(converted);
            column.Go();
            top = column.YLine - dy;
            return this;
        }

        public Canvas ShowTextAligned(string text, float x, float y, TextAlignment textAlign)
        {
            return ShowTextAligned(new Paragraph(text), x, y, textAlign);
        }

        /// <summary>One line of the paragraph's text with its baseline at y, aligned at x.</summary>
        public Canvas ShowTextAligned(Paragraph paragraph, float x, float y, TextAlignment textAlign)
        {
            var style = new Style().With(paragraph);
            var phrase = new Phrase();
            foreach (var child in paragraph.Children)
            {
                if (child is Text text)
                {
                    phrase.Add(new Chunk(text.Content, style.With(text).SharpFont()));
                }
            }

            ColumnText.ShowTextAligned(pdfCanvas.Content, Converter.Align(textAlign), phrase, x, y, 0);
            return this;
        }
    }
}
