/*
 * Adds a best-fit PDF page sized from the content's X and Y, with the configured drawing paper
 * size passed as the maximum. Unlike the other page adders, it reads no orientation setting.
 */
using Common.Geometry;
using FluentPDF.File;

namespace PrefabPrint.Print.Drawing.PaperSize.DrawingPaperSize
{
    public class BestFittedPage : IDrawingPaperSize
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfPaperSizeConverter paperSizeConverter;

        public BestFittedPage(IPdfBuilder pdfBuilder, PdfPaperSizeConverter paperSizeConverter)
        {
            this.pdfBuilder = pdfBuilder;
            this.paperSizeConverter = paperSizeConverter;
        }

        public void AddPage(Point2D contentSize)
        {
            pdfBuilder.Add.Page()
                .NewBestFitPage()
                .Width(contentSize.X)
                .Height(contentSize.Y)
                .SetMaximumPaperSize(paperSizeConverter.GetPdfDrawingPaperSize())
                .AddPage();
        }
    }
}
