/*
 * Adds a PDF page of the configured drawing paper size and sets it to landscape or portrait
 * according to the stored orientation option. Only those two options are accepted. Any other
 * stored value throws before a page is added, so the switch below needs no default case.
 */
using System;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.UnitOfWork;
using FluentPDF.File;

namespace PrefabPrint.Print.Drawing.PaperSize.DrawingPaperSize
{
    public class OrientationPage : IDrawingPaperSize
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfPaperSizeConverter paperSizeConverter;

        public OrientationPage(IUnitOfWork unitOfWork, IPdfBuilder pdfBuilder, PdfPaperSizeConverter paperSizeConverter)
        {
            this.unitOfWork = unitOfWork;
            this.pdfBuilder = pdfBuilder;
            this.paperSizeConverter = paperSizeConverter;
        }

        public void AddPage(Point2D contentSize)
        {
            // The option is read here rather than passed in, so callers supply only the content
            // size, which this class does not use.
            var paperOrientation = unitOfWork.PrintSettingsRepository.GetPaperOrientationOptimization();
            if (paperOrientation != PaperOrientation.Landscape && paperOrientation != PaperOrientation.Portrait)
            {
                throw new Exception("Not valid format");
            }

            // The page is created first, and its orientation is then set on the same returned page
            // object.
            var firstPage = pdfBuilder.Add.Page()
                .NewPage(paperSizeConverter.GetPdfDrawingPaperSize());
            switch (paperOrientation)
            {
                case PaperOrientation.Landscape:
                    firstPage.IsLandScape();
                    break;
                case PaperOrientation.Portrait:
                    firstPage.IsPortrait();
                    break;
            }
        }
    }
}
