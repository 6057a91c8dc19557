/*
 * Draws a header on pages when iText raises a page event: an optional company logo and user
 * details table, a vertical divider, the program version and a "page n of" label. The total page
 * count is not known while pages are drawn, so every page places the same placeholder form XObject
 * after the label, and AddNumberOfPages later writes the final count into it once. Helper methods
 * read pageSize, which HandleEvent sets for each page before calling them.
 */
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Languages;
using FluentPDF.Settings.Header;
using FluentPDF.Table;
using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Xobject;
using iText.Layout;
using iText.Layout.Element;

namespace FluentPDF.File
{
    internal class HeaderBuilder : IEventHandler
    {
        #region constants

        /// <summary>
        /// Right edge, in canvas coordinates, of the "page n of" label; the placeholder is drawn
        /// just to its right at 84.5.
        /// </summary>
        private const float X = 80.0f;

        #endregion constants

        #region properties

        private Rectangle pageSize;

        private readonly HeaderSettings headerSettings;

        private readonly IPdfBuilder pdfBuilder;
        private readonly HeaderTranslation headerTranslation;

        /// <summary>
        /// Shared by all pages, so filling it once in AddNumberOfPages updates the count shown
        /// everywhere; that has to happen after the last page exists.
        /// </summary>
        private readonly PdfFormXObject placeholder = new PdfFormXObject(new Rectangle(0, 0, 30, 30));

        #endregion properties

        #region constructor

        internal HeaderBuilder(IPdfBuilder pdfBuilder, HeaderSettings headerSettings)
        {
            this.pdfBuilder = pdfBuilder;
            this.headerSettings = headerSettings;
            this.headerTranslation = new HeaderTranslation(pdfBuilder);
        }

        #endregion constructors

        #region methods

        public void HandleEvent(Event e)
        {
            var documentEvent = (PdfDocumentEvent)e;
            PdfDocument pdf = documentEvent.GetDocument();

            PdfPage page = documentEvent.GetPage();

            // Skipping applies only while the flag is set and the page number is listed. A match
            // removes that number and clears the flag before returning; the immediate return keeps
            // the Where enumeration from continuing over the list it just modified.
            if (this.headerSettings.IsThisPageHeaderSkipped)
            {
                int pageNumber = pdf.GetPageNumber(page);
                foreach (int o in this.headerSettings.PagesToSkip.Where(pageNumberToSkip => pageNumberToSkip == pageNumber))
                {
                    this.headerSettings.PagesToSkip.Remove(o);
                    this.headerSettings.IsThisPageHeaderSkipped = false;
                    return;
                }
            }

            PdfDocument pdfDoc = documentEvent.GetDocument();
            this.pageSize = page.GetPageSize();

            // Drawing goes into the page's last content stream, after the existing page content.
            var pdfCanvas = new PdfCanvas(page.GetLastContentStream(), page.GetResources(), pdfDoc);

            // The layout area starts 40 * PointToMillimeter from the left edge and covers the full
            // page height.
            var rect = new Rectangle((float)(40 * Conversion.PointToMillimeter), 0, (float)(this.pageSize.GetWidth() - 40 * Conversion.PointToMillimeter), this.pageSize.GetHeight());

            var canvas = new iText.Layout.Canvas(pdfCanvas, rect);

            // && binds tighter than ||, so this reads (logo path set and logo enabled) or user
            // info visible; each helper rechecks its own condition and may do nothing.
            if (!string.IsNullOrEmpty(this.pdfBuilder.Settings.CompanyInformation.GetCompanyLogoPath()) && this.headerSettings.IsCompanyLogoInHeader || this.headerSettings.IsUserInformationVisible)
            {
                this.CompanyLogo(canvas);
                this.UserInformation(pdfCanvas);
            }

            this.AddLine(pdfCanvas);
            this.AddVersionNumber(pdfCanvas);

            // AddPageOf releases pdfCanvas, so it has to run after every other drawing call.
            this.AddPageOf(pdfDoc, page, pdfCanvas, canvas);
        }

        public void AddNumberOfPages()
        {
            PdfDocument pdf = this.pdfBuilder.Document.GetPdfDocument();
            var canvas = new iText.Layout.Canvas(this.placeholder, pdf);
            // Called once all pages exist, this stamps the total into the shared placeholder at
            // its own origin.
            canvas.ShowTextAligned(string.Format("{0}", pdf.GetNumberOfPages()), 0, 0, iText.Layout.Properties.TextAlignment.LEFT);
        }

        private void AddPageOf(PdfDocument pdf, PdfPage page, PdfCanvas pdfCanvas, iText.Layout.Canvas canvas)
        {
            int pageNumber = pdf.GetPageNumber(page);

            var p = new Paragraph(string.Format("{0} {1} {2}", this.headerTranslation.GetPage(), pageNumber, this.headerTranslation.GetOf()));

            // The label is right-aligned at X, 50 units below the page top, and the placeholder
            // goes on the same height.
            canvas.ShowTextAligned(p, X, this.pageSize.GetHeight() - 50, iText.Layout.Properties.TextAlignment.RIGHT);

            pdfCanvas.AddXObjectAt(this.placeholder, 84.5f, this.pageSize.GetHeight() - 50);

            pdfCanvas.Release();
        }

        private void AddVersionNumber(PdfCanvas pdfCanvas)
        {
            if (string.IsNullOrEmpty(this.pdfBuilder.Settings.GetProgramVersion()))
            {
                return;
            }

            // SaveState and RestoreState keep the font and fill color set here from affecting
            // later drawing; the 8-point text sits 3 units from the left and 12 below the top.
            pdfCanvas.SaveState()
                     .MoveTo(0, 0)
                     .BeginText()
                     .SetFontAndSize(Fonts.Regular, 8.0f)
                     .SetColor(Conversion.Color(Color.PribeDex), true)
                     .MoveText(3, this.pageSize.GetHeight() - 12)
                     .ShowText(this.pdfBuilder.Settings.GetProgramVersion())
                     .EndText()
                     .RestoreState();
        }

        private void AddLine(PdfCanvas pdfCanvas)
        {
            // Vertical divider at x = 120, running from the top edge down 90 units, stroked after
            // the stroke color is reset to CMYK black.
            pdfCanvas.MoveTo(120, this.pageSize.GetHeight());
            pdfCanvas.LineTo(120, (this.pageSize.GetHeight() - 90));
            pdfCanvas.ResetStrokeColorCmyk();
            pdfCanvas.Stroke();
        }

        private void CompanyLogo(iText.Layout.Canvas canvas)
        {
            string imagePath = this.pdfBuilder.Settings.CompanyInformation.GetCompanyLogoPath();
            if (string.IsNullOrEmpty(imagePath) || !this.headerSettings.IsCompanyLogoInHeader)
            {
                return;
            }

            // The logo is placed as a 40 by 30 image cell in a left-aligned two-column table built
            // through the public Add API, then added to the header layout canvas.
            ITableBuilder tableBuilder =
                    this.pdfBuilder.Add.Table().AddColumn().Width(-1).AddColumn().Width(-1).TextAlignment(HorizontalAlignment.Left).Build()
                            .HorizontalAlignment(HorizontalAlignment.Left)
                            .SetMarginTop(8)
                            .AddCell(this.pdfBuilder.Add.Images().ImageFromStream().Path(imagePath).Height(30).Width(40).SetMarginLeft(5).Build().Build())
                            .Build()
                ;
            canvas.Add(tableBuilder.Build());
        }

        private void UserInformation(PdfCanvas pdfCanvas)
        {
            if (!this.headerSettings.IsUserInformationVisible)
            {
                return;
            }

            // A separate canvas starting 90 * PointToMillimeter from the left keeps this table
            // clear of the logo; its rows pair an icon with the user's name, email and checked-by
            // text.
            var canvas = new iText.Layout.Canvas(pdfCanvas, new Rectangle((float)(90 * Conversion.PointToMillimeter), 0, (float)(this.pageSize.GetWidth() - 40 * Conversion.PointToMillimeter), this.pageSize.GetHeight()));

            ITableBuilder tableBuilder =
                    this.pdfBuilder.Add.Table().AddColumn().Width(-1).AddColumn().Width(-1).TextAlignment(HorizontalAlignment.Left).Build()

                            .AddCell(this.pdfBuilder.Add.Images().FontAwesomeSolid().UserSolid().Build())
                            .Build()

                            .AddCell(this.pdfBuilder.Add.Text(this.pdfBuilder.Settings.CompanyInformation.GetUserFullName()).TextStyle.Size(FontSize.large).Return().Build())
                            .Build()

                            .AddCell(this.pdfBuilder.Add.Images().FontAwesomeSolid().EnvelopeSolid().Build())
                            .Build()

                            .AddCell(this.pdfBuilder.Add.Text(this.pdfBuilder.Settings.CompanyInformation.GetUserEmail()).TextStyle.Size(FontSize.large).Return().Build())
                            .Build()

                            .AddCell(this.pdfBuilder.Add.Images().FontAwesomeSolid().UserCheck().Build())
                            .Build()

                            .AddCell(this.pdfBuilder.Add.Text(this.pdfBuilder.Settings.CompanyInformation.GetCheckedByUsed()).TextStyle.Size(FontSize.large).Return().Build())
                            .Build()

                            .HorizontalAlignment(HorizontalAlignment.Left)
                            .SetMarginTop(4);

            canvas.Add(tableBuilder.Build());
        }

        #endregion methods
    }
}
