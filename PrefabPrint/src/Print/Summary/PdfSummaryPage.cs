/*
 * Writes the elevation summary for the selected location: a progress message, then either a
 * hand-off to the A4 summary class or a custom-sized page. That page holds the heading, the
 * elevation plane, optional utilization information and the weight table. On the custom path,
 * width and height come from the location's bounding box, the FEM mark count and the layer button
 * height. CreatePlane draws and shifts the canvas and returns the page position of the minimum
 * point of the box without anchorage. CreateWeightInformation takes that point as its anchor.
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
using PrefabPrint.Print.Dialog;
using PrefabPrint.Print.Tables.ShellInformation;
using PrefabPrint.Print.Summary.Text;
using System;
using Common.Language.Default;
using PaperSize = FluentPDF.Enum.PaperSize;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print.Summary
{
    public class PdfSummaryPage
    { 
        private readonly IUnitOfWork unitOfWork;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfSummaryPageA4 pdfSummaryPageA4;
        private readonly PdfShellInformationTable pdfShellInformationTable;
        private readonly PdfCanvasElevation pdfCanvasElevation;
        private readonly PdfShellUtilization pdfShellUtilization;
        private readonly DrawingPaperSizeService drawingPaperSizeService;

        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        
        public PdfSummaryPage(IUnitOfWork unitOfWork, IPrintTimeEstimation printTimeEstimation, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder, PdfSummaryPageA4 pdfSummaryPageA4,
            PdfShellInformationTable pdfShellInformationTable, PdfCanvasElevation pdfCanvasElevation, PdfShellUtilization pdfShellUtilization, DrawingPaperSizeService drawingPaperSizeService)
        {
            this.unitOfWork = unitOfWork;
            this.printTimeEstimation = printTimeEstimation;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pdfSummaryPageA4 = pdfSummaryPageA4;
            this.pdfShellInformationTable = pdfShellInformationTable;
            this.pdfCanvasElevation = pdfCanvasElevation;
            this.pdfShellUtilization = pdfShellUtilization;
            this.drawingPaperSizeService = drawingPaperSizeService;
        }

        public void Create(bool addChapter)
        {
            // Appends the summary label to the progress view's message text before any page work
            // starts.
            printTimeEstimation.GetViewModel()
                .MessageStringBuilder
                .AppendLine(defaultLanguage.Summary.UppercaseFirst());

            printTimeEstimation.ElevationSummary()
                .StartIteration();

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

            // For A4 the whole summary is produced by the A4 class, which is passed true whatever
            // addChapter holds, and nothing below runs.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
            {
                pdfSummaryPageA4.Create(true);
                return;
            }
            Point2D topEndPoint;
            var size               = buildingSelector.Location.Get.BoundingBox2D();
            // Legend height from the FEM mark count n is (6.93·n + 134.2)/10 + 10.1; n = 10 gives
            // 20.35 + 10.1 = 30.45.
            var exactLegend        = (6.93 * buildingSelector.Shells().GetFEMMarks()
                                          .Count() +
                                      134.2) / 10 + 10.1;
            // Width is already in page units, (box width + 21)·10 + 210, so a box 30 wide gives
            // 720 and is not multiplied again below.
            var x = (buildingSelector.Location.Get.BoundingBox2D().Size.X + 21) * 10 + 150 + 60;
            var rowInWallLegend = visibleObjects.LayerButtonHeight(buildingSelector) / 10;
            // Height is the larger of the box height and the layer-button height /10, plus 12,
            // then raised to the legend height if that is larger. Box height 8, buttons 150 and
            // legend 30.45 give max(max(8, 15) + 12, 30.45) = 30.45.
            var y = Math.Max(size.MaximumPoint.Y - size.MinimumPoint.Y, rowInWallLegend) + 12;
            y = Math.Max(y, exactLegend);
            // When addChapter is set, 2.6 is added before the ×10 conversion.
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

            // The point returned by CreatePlane is kept for the weight table written at the end.
            CreateInformationHeader();
            topEndPoint = CreatePlane(visibleObjects);
            
            if (calculationChecks)
            {
                pdfShellUtilization.CreateMaximumUtilizationInformation();
            }
            
            
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
            {
                pdfBuilder
                    .Add
                    .Page()
                    .NewPage(PaperSize.A4)
                    .IsPortrait();
            }

            // The weight table is placed from the page point returned by CreatePlane.
            pdfShellInformationTable.CreateWeightInformation(topEndPoint);
        }

        private void CreateInformationHeader()
        {
            // A null result means the location is not on a grid line, so the generic elevation
            // label is used instead of the grid line name.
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
           // The flag is true for every format other than A4.
           pdfCanvasElevation.CreateStoreyCanvas(unitOfWork.PrintSettingsRepository.GetPrintFormat() != PrintFormat.A4Format);

           // The X gap between the box without anchorage and the full box; the canvas is later
           // shifted right by this gap ×10.
           var differenceToElementWithAnchorage =
               buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint.X - buildingSelector.Location.Get.BoundingBox2D().MinimumPoint.X;

           var canvas = pdfCanvasElevation
               .CreatePlane(visibleObjects);

           // The minimum point of the box without anchorage, scaled by the same factor of 10 used
           // for page sizes; it is mapped to the page only after the shift below.
           var point = buildingSelector.Location.Get
               .BoundingBox2DExcludingAnchorage()
               .MinimumPoint.DeepCopy()
               .Scale(10d);

           var plotPointStartLowerLeft = canvas.LeftLowerCornerNoButtons(false);

           var plotPointStartLowerLeftWithoutButtons = canvas.LeftLowerCornerNoButtons(true);

           // The X offset that the layer buttons add to the lower-left corner: the position with
           // buttons minus the position without.
           double difference = plotPointStartLowerLeft.GetX() - plotPointStartLowerLeftWithoutButtons.GetX();

           // Moves the canvas left by the button offset and right by the anchorage gap; a button
           // offset of 15 and a gap of 0.5 give -15 + 5 = -10.
           canvas.Translate(-difference + differenceToElementWithAnchorage *10, 0d);

           // Taken after Translate, so the returned point reflects the shifted canvas.
           var pointOnCanvas = canvas
               .GetCurrentPageLocationOfPointOnCanvas(point.X, point.Y);

           // In A4 the canvas is stored as an image under a new GUID reference. A page sized to
           // the canvas is added, the heading is repeated on it, and the image is inserted at
           // canvas size. Other formats build the canvas in place.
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
                canvas.Build();
            }

            // Converted to a geometry point for the weight table.
            return new Point2D(pointOnCanvas.GetX(), pointOnCanvas.GetY());
        }
    }
}
