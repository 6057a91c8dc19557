/*
 * Read-only queries on the builder's open document: cursor height, file path, closed state, page
 * sizes and a paper size match, plus predefined company and file information tables. Cursor and
 * remaining-area results are divided by Conversion.PointToMillimeter, the inverse of the scaling
 * PdfSetBuilder applies. The page size methods return raw iText units.
 */
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Predefined;
using FluentPDF.Table;
using iText.Kernel.Geom;

namespace FluentPDF.File.Get
{
    public class PdfGetBuilder: IPdfGetBuilder
    {
        #region variables
        private readonly iTextBuilder pdfBuilder;
        #endregion variables

        #region constructor

        public PdfGetBuilder(iTextBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }
        #endregion constructor

        #region methodsè

        /// <summary>
        /// The current area's height is measured from the bottom margin, so adding the margin back
        /// gives the cursor's distance from the page bottom; CursorPositionPage performs the
        /// reverse.
        /// </summary>
        public double YCursorPositionPage()
        {
            return (this.pdfBuilder.Document.GetRenderer().GetCurrentArea().GetBBox().GetHeight() + this.pdfBuilder.Document.GetBottomMargin()) / Conversion.PointToMillimeter;
        }

        public string Path()
        {
            return this.pdfBuilder.PdfPath;
        }

        public bool IsClosed()
        {
            // Close() in iTextBuilder clears Document, so a null document counts as closed.
            if (this.pdfBuilder.Document == null)
            {
                return true;
            }

            return this.pdfBuilder.PdfDocument.IsClosed();
        }

        public ITableBuilder CompanyInformationTable()
        {
            var companyInformation = new CompanyInformation(this.pdfBuilder);
            return companyInformation.Create();
        }

        public ITableBuilder FileInformationTable()
        {
            var fileInformation = new FileInformation(this.pdfBuilder);
            return fileInformation.Create();
        }

        public PdfPoint GetPageSize()
        {
            // Sizes come from the last page added to the document.
            Rectangle rect = this.pdfBuilder.Document.GetPdfDocument().GetLastPage().GetPageSize();
            return new PdfPoint(rect.GetWidth(), rect.GetHeight());
        }

        public PdfPoint GetPageEffectiveArea()
        {
            PdfPoint rect = GetPageSize();

            Rectangle effectiveArea = this.pdfBuilder.Document.GetPageEffectiveArea(new iText.Kernel.Geom.PageSize((float)rect.GetX(), (float)rect.GetY()));
            return new PdfPoint(effectiveArea.GetWidth(), effectiveArea.GetHeight());
        }

        public PdfPoint GetRemainingEffectivePaperArea()
        {
            float remainingHeight = this.pdfBuilder.Document.GetRenderer().GetCurrentArea().GetBBox().GetHeight();

            var pageSize = new iText.Kernel.Geom.PageSize(this.pdfBuilder.Document.GetPdfDocument().GetLastPage().GetPageSize());

            return new PdfPoint(this.pdfBuilder.Document.GetPageEffectiveArea(pageSize).GetWidth() / Conversion.PointToMillimeter, ((remainingHeight) / Conversion.PointToMillimeter));
        }

        /// <summary>
        /// Min and max make the match independent of orientation: sizes 300 and 200 test 200
        /// against each entry's first value and 300 against its second. Enum values are walked in
        /// ascending numeric order and the first that holds both wins; A0 is returned when none
        /// does.
        /// </summary>
        public PaperSize PaperSizeFromSizes(double size1, double size2)
        {
            double min = System.Math.Min(size1, size2);
            double max = System.Math.Max(size1, size2);
            foreach (PaperSize size in System.Enum.GetValues(typeof(PaperSize)))
            {
                var sizeList = Conversion.GetPaperSize(size);
                if (min > sizeList[0] || max > sizeList[1])
                {
                    continue;
                }

                return size;
            }
            return PaperSize.A0;
        }

        #endregion methods
    }
}
