/*
 * Writes a full elevation page for the selected location, optionally under an Elevations chapter
 * heading. It covers page setup, the subsection heading, the plane, optional utilization
 * information and the weight table. For A4 it opens a portrait A4 page, and CreatePlane later puts
 * the canvas image on its own canvas-sized page. For other formats the page is sized from the
 * bounding box, the FEM mark count and the layer button height, and the canvas is built directly.
 * CreatePlane returns the page point that anchors the weight table.
 */
using System.Linq;
using Common.ExtensionMethods;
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
using Common.Geometry;
using PrefabPrint.Print.Drawing.Elevation;
using PrefabPrint.Print.Drawing.Elevation.Maximum;
using PrefabPrint.Print.Drawing.PaperSize.DrawingPaperSize;
using PrefabPrint.Print.Tables.ShellInformation;
using PrefabPrint.Print.Summary.Text;
using System;
using PaperSize = FluentPDF.Enum.PaperSize;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print.Summary
{
    public class PdfSummaryPageFullSize
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfShellInformationTable pdfShellInformationTable;
        private readonly PdfCanvasElevation pdfCanvasElevation;
        private readonly PdfShellUtilization pdfShellUtilization;
        private readonly DrawingPaperSizeService drawingPaperSizeService;

        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        
        public PdfSummaryPageFullSize(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder, PdfShellInformationTable pdfShellInformationTable, 
            PdfCanvasElevation pdfCanvasElevation, PdfShellUtilization pdfShellUtilization, DrawingPaperSizeService drawingPaperSizeService)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pdfShellInformationTable = pdfShellInformationTable;
            this.pdfCanvasElevation = pdfCanvasElevation;
            this.pdfShellUtilization = pdfShellUtilization;
            this.drawingPaperSizeService = drawingPaperSizeService;
        }

        public void Create(bool addChapter)
        {
            var calculationChecks = unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks();

            var visibleObjects = new ShowObjects
            {
                ShellsIsDrawn = true,
                ElementNameIsShown = true,
                DimensionLinesIsDrawn = true,
                BarsOnPlaneIsDrawn = true,
                BasIntersectingPlaneIsDrawn = true,
                RebarAnchorageIsDrawn = true,
                StoreysIsDrawn = true,
                GridLinesIsDrawn = true,
                CoordinateSystem = true
            };

            Point2D topEndPoint;

            // For A4 only a portrait page is opened here; the drawing gets its own canvas-sized
            // page later in CreatePlane.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
            {
                pdfBuilder
                    .Add
                    .Page()
                    .NewPage(PaperSize.A4)
                    .IsPortrait();
            }
            else
            {
                var size = buildingSelector.Location.Get.BoundingBox2D();

                // Legend height from the FEM mark count n is (6.93·n + 134.2)/10 + 10.1; n = 4
                // gives 16.192 + 10.1 = 26.292.
                var legendY = (6.93 * buildingSelector.Shells().GetFEMMarks()
                                   .Count()  + 134.2) / 10 +  10.1;
                // Width is already in page units, (box width + 21)·10 + 210, so a box 12 wide
                // gives 540.
                var x = (buildingSelector.Location.Get.BoundingBox2D().Size.X + 21) * 10 + 150 + 60;
                
                // Height is the larger of the box height and the layer-button height /10, plus 12,
                // then at least the legend height. Box height 20 and buttons 100 give 32, above a
                // legend of 26.292.
                var y = Math.Max(size.MaximumPoint.Y - size.MinimumPoint.Y, visibleObjects.LayerButtonHeight(buildingSelector)/10) + 12;
                y = Math.Max(y, legendY);

                // Adds 2.6 when addChapter is set, the same flag that writes the chapter heading
                // below.
                if (addChapter)
                {
                    y += 2.6;
                }

                pdfBuilder
                    .Add
                    .Page()
                    .OtherPageSize()
                    .Width(x)
                    .Height(y * 10);
            }

            // The chapter heading goes before the subsection heading and carries the fixed
            // reference "ElevationsChapter".
            if (addChapter)
            {
                pdfBuilder
                    .Add
                    .Section(SectionType.Chapter)
                    .Text(architectureLanguage.Elevations.UppercaseFirst())
                    .ReferenceForThis("ElevationsChapter")
                    .AddToDocumentHere();
            }

            CreateInformationHeader();
            topEndPoint = CreatePlane(visibleObjects);
            
            // Whether utilization is printed depends on the calculation-check setting read at the
            // start of Create.
            if (calculationChecks)
            {
                pdfShellUtilization.CreateMaximumUtilizationInformation();
            }
            
            
            // For A4 the weight table starts on a fresh portrait page.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
            {
                pdfBuilder
                    .Add
                    .Page()
                    .NewPage(PaperSize.A4)
                    .IsPortrait();
            }

            pdfShellInformationTable.CreateWeightInformation(topEndPoint);
        }

        private void CreateInformationHeader()
        {
            // Null from IsOnGridLine selects the generic elevation label; otherwise the grid line
            // label and name are joined with a space.
            var gridLine = buildingSelector.Location.Get.IsOnGridLine();

            string text = gridLine == null ? architectureLanguage.Elevation.UppercaseFirst() : architectureLanguage.GridLine.UppercaseFirst() + " " + gridLine.GetGridLineName();

            pdfBuilder
                .Add
                .Section(SectionType.SubSection)
                .Text(text)
                .ReferenceForThis(buildingSelector.Reference.Plane())
                .AddToDocumentHere();
        }

        private Point2D CreatePlane(ShowObjects visibleObjects)
        {
           // The flag is true for every format except A4.
           pdfCanvasElevation.CreateStoreyCanvas(unitOfWork.PrintSettingsRepository.GetPrintFormat() != PrintFormat.A4Format);

           // The X gap between the box without anchorage and the full box; ×10 it is added to the
           // canvas shift below.
           var differenceToElementWithAnchorage =
               buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint.X - buildingSelector.Location.Get.BoundingBox2D().MinimumPoint.X;

           var canvas = pdfCanvasElevation
               .CreatePlane(visibleObjects);

           var point = buildingSelector.Location.Get
               .BoundingBox2DExcludingAnchorage()
               .MinimumPoint.DeepCopy()
               .Scale(10d);

           var plotPointStartLowerLeft = canvas.LeftLowerCornerNoButtons(false);

           var plotPointStartLowerLeftWithoutButtons = canvas.LeftLowerCornerNoButtons(true);

           // The X offset caused by the layer buttons: the lower-left corner with buttons minus
           // without.
           double difference = plotPointStartLowerLeft.GetX() - plotPointStartLowerLeftWithoutButtons.GetX();

           // The shift is -buttonOffset + gap·10; a button offset of 20 and a gap of 0 move the
           // canvas 20 to the left.
           canvas.Translate(-difference + differenceToElementWithAnchorage *10, 0d);

           // Mapped after Translate, so the returned point matches where the canvas ends up.
           var pointOnCanvas = canvas
               .GetCurrentPageLocationOfPointOnCanvas(point.X, point.Y);

           // In A4 the canvas is stored as an image under a new GUID. A page sized to it is added,
           // the heading is repeated there, and the image is inserted at full canvas size.
           if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
           {
               string referenceFile = Guid.NewGuid().ToString();
               var size = canvas.GetCurrentCanvasSize(true);

               canvas.StoreAsImage(referenceFile);

               drawingPaperSizeService.AddPage(new Common.Geometry.Point2D(size.GetX(), size.GetY()));
               CreateInformationHeader();

                pdfBuilder
                    .Add
                    .Images()
                    .ImageFromStream()
                    .ReadCanvas(referenceFile)
                    .Height(size.GetY())
                    .Width(size.GetX())
                    .AddToDocumentHere();
            }
            else
            {
                // Other formats draw the canvas directly on the custom page added in Create.
                canvas.Build();
            }

            // The returned position is the anchor passed to CreateWeightInformation.
            return new Point2D(pointOnCanvas.GetX(), pointOnCanvas.GetY());
        }
    }
}
