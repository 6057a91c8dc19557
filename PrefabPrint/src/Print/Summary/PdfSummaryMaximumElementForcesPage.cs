/*
 * Adds a subsection with the maximum elevation drawing for the selected location, but only when
 * the print format setting is A4. For any other format, Create returns right after the time
 * estimate starts. Otherwise it sizes a custom page from the location's 2D bounding box and the
 * number of load combination types. It then writes the heading and draws the storey canvas and
 * plane through the maximum-elevation canvas builder, in that order.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Domain;
using Domain.Services;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using Domain.DataTransferObject.Enums;
using Domain.Language;
using Domain.Language.Printing;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.Dialog;
using PrefabPrint.Print.Drawing.Elevation;
using PrefabPrint.Print.Drawing.Elevation.Maximum;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print.Summary
{
    public class PdfSummaryMaximumElementForcesPage
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IPdfBuilder pdfBuilder;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly PdfCanvasMaximumElevation pdfCanvasMaximumElevation;

        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        /// <summary>
        /// One display setup, created with the page object and reused on every Create call, with
        /// every listed drawing layer turned on.
        /// </summary>
        private readonly ShowObjects visibleObjects = new ShowObjects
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

        public PdfSummaryMaximumElementForcesPage(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, ILoadCombinationService loadCombinationService, IPdfBuilder pdfBuilder, 
            IPrintTimeEstimation printTimeEstimation, PdfCanvasMaximumElevation pdfCanvasMaximumElevation)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.loadCombinationService = loadCombinationService;
            this.pdfBuilder = pdfBuilder;
            this.printTimeEstimation = printTimeEstimation;
            this.pdfCanvasMaximumElevation = pdfCanvasMaximumElevation;
        }

        public void Create()
        {
            // The iteration starts before the format check, so it is counted even when no page is
            // produced.
            printTimeEstimation.ElevationMaximum()
                .StartIteration();

            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() != PrintFormat.A4Format)
            {
                return;
            }

            AddPage();
            Header();
            CreateCanvas();
        }

        private void AddPage()
        {
            var size = buildingSelector.Location.Get.BoundingBox2D();

            // The legend height is 14 plus 1.2 per load combination type to print; with 5 types it
            // is 20.
            var legendHeight = 14 + (loadCombinationService.GetAllLoadCombinationTypesToPrint()
                                    .Count() * 1.2);
            
            // Width is the bounding-box width plus 27; X from 0 to 30 gives 57, which becomes 570
            // after the ×10 below.
            var x = size.MaximumPoint.X +27 -
                    size.MinimumPoint.X;

            // Height is the larger of the box height and the legend height, plus 12; a box height
            // of 8 with a legend of 20 gives 32, set as 320.
            var y = Math.Max(size.MaximumPoint.Y - size.MinimumPoint.Y, legendHeight) + 12;

            pdfBuilder.Add
                .Page()
                .OtherPageSize()
                .Width(x * 10)
                .Height(y * 10);
        }

        private void Header()
        {
            // The reference is the plane reference with "Max" in front, so it differs from the
            // plain plane reference used by the elevation summary heading.
            pdfBuilder.Add
                .Section(SectionType.SubSection)
                .Text(printingLanguage.MaximumLoadCombinationType.UppercaseFirst())
                .ReferenceForThis("Max" + buildingSelector.Reference.Plane())
                .AddToDocumentHere();
        }
        
        private void CreateCanvas()
        {
            // The storey canvas is created with false before the plane is drawn and built.
            pdfCanvasMaximumElevation.CreateStoreyCanvas(false);
            pdfCanvasMaximumElevation.CreatePlane(buildingSelector, visibleObjects)
                .Build();
        }
    }
}
