/*
 * Moves the document's layout cursor to a given position.
 */
using FluentPDF.Common;
using iText.Layout;

namespace FluentPDF.File.Set
{
    public class PdfSetBuilder : IPdfSetBuilder
    {
        #region variables

        private readonly IPdfBuilder pdfBuilder;

        #endregion variables

        #region constructor

        public PdfSetBuilder(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }
        #endregion constructor

        #region methodsÞ

        /// <summary>
        /// Inverse of YCursorPositionPage: y is scaled by PointToMillimeter and reduced by the
        /// bottom margin to become the current area's height, and x is scaled and offset by the
        /// left margin; the builder is returned for chaining.
        /// </summary>
        public IPdfBuilder CursorPositionPage(double x, double y)
        {
            this.pdfBuilder.Document.GetRenderer().GetCurrentArea().GetBBox().SetHeight((float)(y * Conversion.PointToMillimeter) - this.pdfBuilder.Document.GetBottomMargin()).SetX((float)(x * Conversion.PointToMillimeter) + this.pdfBuilder.Document.GetLeftMargin());
            return this.pdfBuilder;
        }
        #endregion methods
    }
}
