/*
 * Adds the external loads subsection for a storey: an unnumbered heading without a bookmark, a
 * storey elevation canvas, and load tables positioned from the building's location on that canvas.
 * CreateForcePlane stores the canvas size in sizeCanvas, so it must run before Create computes its
 * return value. Create returns the smaller of two values: the cursor position after the tables,
 * and the position before the canvas minus the canvas height.
 */
using Common.Geometry;
using PrefabPrint.Print.Drawing.Elevation;
using PrefabPrint.Print.Tables.Loads;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Enum;
using System;
using Domain.Models.Dimension;
using Domain.DataTransferObject.Enums;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print.LoadInformation
{
    public class PdfStoreyPlaneLoads
    {
        private readonly IPdfBuilder pdfBuilder;

        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;

        private readonly PdfCanvasElevation pdfCanvasElevation;
        private readonly PdfLoadTables pdfLoadTables;

        /// <summary>
        /// Canvas size recorded by CreateForcePlane; its Y component is the height that Create
        /// subtracts.
        /// </summary>
        private PdfPoint sizeCanvas;

        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfStoreyPlaneLoads(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, PdfCanvasElevation pdfCanvasElevation, PdfLoadTables pdfLoadTables)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.pdfCanvasElevation = pdfCanvasElevation;
            this.pdfLoadTables = pdfLoadTables;
        }

        public double Create()
        {
            CreateHeader();

            // The cursor is captured before the canvas is created, as the base for the
            // canvas-height calculation in the return value.
            var pageYPositionWithoutCanvas = pdfBuilder.Get.YCursorPositionPage();

            var centerCanvasPosition = CreateForcePlane();

            pdfLoadTables.CreateTables(centerCanvasPosition, true, null);

            // Example: a cursor of 500 before the canvas and a canvas height of 200 give 300. If
            // the tables leave the cursor at 320, the method returns 300.
            return Math.Min(pdfBuilder.Get.YCursorPositionPage(),
                pageYPositionWithoutCanvas - sizeCanvas.GetY());
        }

        private void CreateHeader()
        {
            pdfBuilder.Add
                .Section(SectionType.Sub2Section)
                .Text(mechanicsLanguage.External.UppercaseFirst() + " " +
                      mechanicsLanguage.Loads)
                .RemoveSectionNumberAndBookmark(true)
                .AddToDocumentHere();
        }

        private Point2D CreateForcePlane()
        {
            var forcecanvasBuilderFacade = pdfCanvasElevation.CreateStoreyCanvas(true);

            // CreatePlane, with shells, bars, anchorage, loads for the selected combination, grid
            // lines and storeys, is called only in the full-size print format.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
            {
                var showObjects = new ShowObjects
                {
                    ShellsIsDrawn = true,
                    BarsOnPlaneIsDrawn = true,
                    BasIntersectingPlaneIsDrawn = true,
                    RebarAnchorageIsDrawn = true,

                    DrawDimensionResultsLoadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid,
                    PointLoadIsDrawn = true,
                    LineLoadIsDrawn = true,

                    GridLinesIsDrawn = true,
                    StoreysIsDrawn = true
                };

                pdfCanvasElevation.CreatePlane(showObjects);
            }

            // adjust2d is how far the minimum X of the bounding box without anchorage lies from
            // that of the full bounding box. For example, 1.5 and 1.2 give 0.3, which is applied
            // as 3 after the same factor of 10 used for canvasCenterPosition.
            var adjust2d = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint.X -
                           buildingSelector.Location.Get.BoundingBox2D().MinimumPoint.X;

            var canvasCenterPosition = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint.DeepCopy().Scale(10);

            var leftPointPageWithoutButtons = forcecanvasBuilderFacade.LeftLowerCornerNoButtons(false);
            var leftPointCanvasWithoutButtons = forcecanvasBuilderFacade.LeftLowerCornerNoButtons(true);

            // The translation cancels the horizontal gap between the lower-left corner as measured
            // on the page and on the canvas, then shifts by the scaled anchorage offset.
            var diffXAxis = leftPointPageWithoutButtons.GetX() - leftPointCanvasWithoutButtons.GetX();

            forcecanvasBuilderFacade.Translate(-diffXAxis + adjust2d * 10, 0);

            // The building's page location is read after the translation so that it reflects the
            // shifted canvas; the load tables are placed from this point.
            var locationOfBuilding = forcecanvasBuilderFacade.GetCurrentPageLocationOfPointOnCanvas(canvasCenterPosition.X, canvasCenterPosition.Y);

            // The size and page location are taken before Build is called on the canvas.
            sizeCanvas = forcecanvasBuilderFacade.GetCurrentCanvasSize(true);

            forcecanvasBuilderFacade.Build();

            return new Point2D(locationOfBuilding.GetX(), locationOfBuilding.GetY());
        }
    }
}
