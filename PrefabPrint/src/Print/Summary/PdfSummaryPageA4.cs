/*
 * Produces the A4 elevation summary. The plane is drawn on a canvas, stored as an image and placed
 * on a page sized to that canvas. A portrait A4 page follows with optional utilization information
 * and the weight table. CreatePlane sets imageReference and canvasSize, which AddImage reads, so
 * CreatePlane must run first.
 */
using System;
using Common.Geometry;
using Common.Language.Architecture;
using Domain;
using Domain.DataTransferObject.Enums;
using Domain.Language;
using Domain.Services;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text;
using PrefabPrint.Print.Drawing.Elevation;
using PrefabPrint.Print.Drawing.PaperSize.DrawingPaperSize;
using PrefabPrint.Print.Sections;
using PrefabPrint.Print.Tables.ShellInformation;
using PrefabPrint.Print.Summary.Text;
using PaperSize = FluentPDF.Enum.PaperSize;

namespace PrefabPrint.Print.Summary
{
    public class PdfSummaryPageA4
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfShellInformationTable pdfShellInformationTable;
        private readonly PdfCanvasElevation pdfCanvasElevation;
        private readonly PdfShellUtilization pdfShellUtilization;
        private readonly DrawingPaperSizeService drawingPaperSizeService;
        private readonly PdfElevationSection pdfElevationSection;


        /// <summary>
        /// The GUID reference of the stored canvas image, set by CreatePlane and read by AddImage.
        /// </summary>
        private string imageReference;
        /// <summary>
        /// The canvas size taken before the image is stored; it is passed to MinimumSize in
        /// AddImage.
        /// </summary>
        private PdfPoint canvasSize;
        
        public PdfSummaryPageA4(IUnitOfWork unitOfWork, IPdfBuilder pdfBuilder, PdfShellInformationTable pdfShellInformationTable, 
            PdfCanvasElevation pdfCanvasElevation, PdfShellUtilization pdfShellUtilization, DrawingPaperSizeService drawingPaperSizeService, PdfElevationSection pdfElevationSection)
        {
            this.unitOfWork = unitOfWork;
            this.pdfBuilder = pdfBuilder;
            this.pdfShellInformationTable = pdfShellInformationTable;
            this.pdfCanvasElevation = pdfCanvasElevation;
            this.pdfShellUtilization = pdfShellUtilization;
            this.drawingPaperSizeService = drawingPaperSizeService;
            this.pdfElevationSection = pdfElevationSection;
        }

        public void Create(bool addChapter)
        {
            // The visible objects come from the Summary chapter setup rather than being listed
            // here.
            var visibleObjects = new ShowObjects(Enums.ChapterEnum.Summary);

            CreatePlane(visibleObjects);
            AddImage();

            pdfBuilder.Add
                .Page()
                .NewPage(PaperSize.A4)
                .IsPortrait();
            
            if(unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks())
            {
                pdfShellUtilization.CreateMaximumUtilizationInformation();
            }

            // Null is passed as the anchor, since no on-page point from a shifted canvas exists on
            // this path.
            pdfShellInformationTable.CreateWeightInformation(null);
        }
        
        private void CreatePlane(ShowObjects visibleObjects)
        {
            // Layer buttons are switched off in the builder settings before the canvas is created.
            pdfBuilder.Settings.SetPrintLayerButtons(false);

            var canvas = pdfBuilder
                .Add
                .Canvas()
                .HereAt(0)
                .LeftTop();

           pdfCanvasElevation.CreatePlane(visibleObjects);

           imageReference = Guid.NewGuid().ToString();
           canvasSize = canvas.GetCurrentCanvasSize(true);

           canvas.StoreAsImage(imageReference);

           // The page is made 15 units taller than the canvas; a canvas of 500 by 300 gives a 500
           // by 315 page.
           Point2D size = new Point2D(canvasSize.GetX(), canvasSize.GetY() +15);

           drawingPaperSizeService.AddPage(new Common.Geometry.Point2D(size.X, size.Y));
        }

        private void AddImage()
        {
            // The elevation section is added before free space is measured, so the measured area
            // is what remains after it.
            pdfElevationSection.AddToDocument();

            // The free area with 4 taken off X; the image takes this width and height after the
            // MinimumSize call with the canvas size.
            PdfPoint freespace = pdfBuilder.Get.GetRemainingEffectivePaperArea().Subtract(4, 0);
            
            freespace.MinimumSize(canvasSize);

            pdfBuilder
                .Add
                .Images()
                .ImageFromStream()
                .ReadCanvas(imageReference)
                .Width(freespace.GetX())
                .Height(freespace.GetY())
                .AddToDocumentHere();
        }
    }
}
