// Stands in for iText 7 (not served here): drawing on a page or form xobject, handed on to
// iTextSharp's PdfContentByte.
using System.Collections.Generic;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Extgstate;
using iText.Kernel.Pdf.Layer;
using iText.Kernel.Pdf.Xobject;
using PdfContentByte = iTextSharp.text.pdf.PdfContentByte;

namespace iText.Kernel.Pdf.Canvas
{
    /// <summary>Paths, text, colours, layers and xobjects drawn into one content stream.</summary>
    public class PdfCanvas
    {
        internal readonly PdfContentByte Content;
        private readonly PdfDocument document;

        /// <summary>A new content stream on the page, drawn after everything on it so far.</summary>
        public PdfCanvas(PdfPage page) : this(page.NewStream(), page.GetDocument())
        {
        }

        public PdfCanvas(PdfFormXObject xObject, PdfDocument document) : this(xObject.GetTemplate(document), document)
        {
        }

        /// <summary>
        /// The resources argument is ignored here; iText 7 registers the fonts, graphics states and
        /// xobjects this canvas uses in those resources.
        /// </summary>
        public PdfCanvas(PdfStream contentStream, PdfResources resources, PdfDocument document) : this(contentStream.Template, document)
        {
        }

        internal PdfCanvas(PdfContentByte content, PdfDocument document)
        {
            Content = content;
            this.document = document;
        }

        public PdfDocument GetDocument() => document;

        public PdfCanvas SaveState() { Content.SaveState(); return this; }

        public PdfCanvas RestoreState() { Content.RestoreState(); return this; }

        public PdfCanvas MoveTo(double x, double y) { Content.MoveTo((float)x, (float)y); return this; }

        public PdfCanvas LineTo(double x, double y) { Content.LineTo((float)x, (float)y); return this; }

        public PdfCanvas CurveTo(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            Content.CurveTo(x1, y1, x2, y2, x3, y3);
            return this;
        }

        public PdfCanvas CurveTo(double x2, double y2, double x3, double y3)
        {
            Content.CurveTo((float)x2, (float)y2, (float)x3, (float)y3);
            return this;
        }

        public PdfCanvas CurveFromTo(double x1, double y1, double x3, double y3)
        {
            Content.CurveFromTo((float)x1, (float)y1, (float)x3, (float)y3);
            return this;
        }

        /// <summary>Bezier curves of the arc of the ellipse in the box, angles in degrees; each is
        /// {x1, y1, x2, y2, x3, y3, x4, y4}.</summary>
        public static IList<double[]> BezierArc(double x1, double y1, double x2, double y2, double startAng, double extent)
        {
            return PdfContentByte.BezierArc((float)x1, (float)y1, (float)x2, (float)y2, (float)startAng, (float)extent);
        }

        public PdfCanvas Circle(double x, double y, double r) { Content.Circle((float)x, (float)y, (float)r); return this; }

        public PdfCanvas Rectangle(double x, double y, double width, double height)
        {
            Content.Rectangle((float)x, (float)y, (float)width, (float)height);
            return this;
        }

        public PdfCanvas Rectangle(Rectangle rectangle)
        {
            return Rectangle(rectangle.GetX(), rectangle.GetY(), rectangle.GetWidth(), rectangle.GetHeight());
        }

        public PdfCanvas ClosePath() { Content.ClosePath(); return this; }

        public PdfCanvas Stroke() { Content.Stroke(); return this; }

        public PdfCanvas ClosePathStroke() { Content.ClosePathStroke(); return this; }

        public PdfCanvas Fill() { Content.Fill(); return this; }

        public PdfCanvas EoFill() { Content.EoFill(); return this; }

        public PdfCanvas FillStroke() { Content.FillStroke(); return this; }

        public PdfCanvas EoFillStroke() { Content.EoFillStroke(); return this; }

        public PdfCanvas ClosePathFillStroke() { Content.ClosePathFillStroke(); return this; }

        public PdfCanvas EndPath() { Content.NewPath(); return this; }

        public PdfCanvas SetLineWidth(float width) { Content.SetLineWidth(width); return this; }

        public PdfCanvas SetLineDash(float unitsOn, float unitsOff, float phase)
        {
            Content.SetLineDash(unitsOn, unitsOff, phase);
            return this;
        }

        public PdfCanvas SetStrokeColor(Color color) { Content.SetColorStroke(color.Value); return this; }

        public PdfCanvas SetFillColor(Color color) { Content.SetColorFill(color.Value); return this; }

        public PdfCanvas SetColor(Color color, bool fill)
        {
            return fill ? SetFillColor(color) : SetStrokeColor(color);
        }

        /// <summary>Black stroke in CMYK.</summary>
        public PdfCanvas ResetStrokeColorCmyk() { Content.ResetCmykColorStroke(); return this; }

        public PdfCanvas SetExtGState(PdfExtGState extGState) { Content.SetGState(extGState.State); return this; }

        public PdfCanvas ConcatMatrix(AffineTransform transform)
        {
            var m = transform.Matrix;
            Content.ConcatCtm(m[0], m[1], m[2], m[3], m[4], m[5]);
            return this;
        }

        public PdfCanvas BeginText() { Content.BeginText(); return this; }

        public PdfCanvas EndText() { Content.EndText(); return this; }

        /// <summary>Text rendering mode: 0 fill, 1 stroke, 2 fill and stroke, 3 invisible, 4 to 7 the same and clip.</summary>
        public PdfCanvas SetTextRenderingMode(int textRenderingMode)
        {
            Content.SetTextRenderingMode(textRenderingMode);
            return this;
        }

        public PdfCanvas SetFontAndSize(PdfFont font, float size) { Content.SetFontAndSize(font.BaseFont, size); return this; }

        public PdfCanvas MoveText(double x, double y) { Content.MoveText((float)x, (float)y); return this; }

        public PdfCanvas SetTextMatrix(float a, float b, float c, float d, float x, float y)
        {
            Content.SetTextMatrix(a, b, c, d, x, y);
            return this;
        }

        public PdfCanvas ShowText(string text) { Content.ShowText(text ?? string.Empty); return this; }

        public PdfCanvas BeginLayer(IPdfOCG layer) { Content.BeginLayer(layer.Ocg); return this; }

        public PdfCanvas EndLayer() { Content.EndLayer(); return this; }

        public PdfCanvas AddXObjectAt(PdfFormXObject xObject, float x, float y)
        {
            Content.AddTemplate(xObject.GetTemplate(document), x, y);
            return this;
        }

        /// <summary>Nothing to release: the stream is written with its page.</summary>
        public void Release()
        {
        }
    }
}
