/*
 * Adds one PDF page of the configured drawing paper size and passes the content width and height
 * to the builder's BestFitOrientation call. The orientation option is read again here and checked
 * before anything is added, so an invalid setting throws and leaves the document without a new
 * page.
 */
using System;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.UnitOfWork;
using FluentPDF.File;

namespace PrefabPrint.Print.Drawing.PaperSize.DrawingPaperSize
{
    public class BestFittedOrientationPage : IDrawingPaperSize
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfPaperSizeConverter paperSizeConverter;

        public BestFittedOrientationPage(IUnitOfWork unitOfWork, IPdfBuilder pdfBuilder, PdfPaperSizeConverter paperSizeConverter)
        {
            this.unitOfWork = unitOfWork;
            this.pdfBuilder = pdfBuilder;
            this.paperSizeConverter = paperSizeConverter;
        }

        public void AddPage(Point2D contentSize)
        {
            var paperOrientation = unitOfWork.PrintSettingsRepository.GetPaperOrientationOptimization();
            // Throws unless the stored option is Landscape, Portrait or PaperOrientationBestFitted.
            if (paperOrientation != PaperOrientation.Landscape && paperOrientation != PaperOrientation.Portrait && paperOrientation != PaperOrientation.PaperOrientationBestFitted)
            {
                throw new Exception("Not valid format");
            }

            // Content X is passed as the width and Y as the height. The paper size comes from the
            // print settings through the converter, not from the content.
            pdfBuilder.Add.Page()
                .NewPage(paperSizeConverter.GetPdfDrawingPaperSize())
                .BestFitOrientation(contentSize.X, contentSize.Y);
        }
    }
}
