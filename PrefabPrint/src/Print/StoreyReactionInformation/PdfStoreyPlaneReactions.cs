/*
 * Adds the reactions subsection for a storey: a heading, a small elevation canvas placed under the
 * building, and four reaction tables positioned relative to that canvas. Create runs these steps
 * in a fixed order, because CreateReactionPlane returns the page location of the building's
 * lower-left point, and each table builder receives that location as its anchor. The print format
 * decides whether a new A3 landscape page is started and whether the plane is drawn with its full
 * set of objects.
 */
using System;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Breaking.NewPage;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Sections;
using PrefabPrint.Print.Drawing.Elevation;
using PrefabPrint.Print.Tables.Anchorage.PointLoads;
using PrefabPrint.Print.Tables.Bars;
using PrefabPrint.Print.Tables.EdgeConnections;
using PaperSize = FluentPDF.Enum.PaperSize;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print.StoreyReactionInformation
{
    public class PdfStoreyPlaneReactions
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        // Plane and table of the total loads.
        private readonly PdfCanvasElevation pdfCanvasElevation;

        // Add tables
        private readonly PdfReactionTables pdfReactionTables; // Reactions along edge
        private readonly PdfAnchorageTable pdfAnchorageTable; // Point load (Shell Nodes) / Anchorage
        private readonly PdfBarReactionsOnShellResult pdfBarReactionsOnShellResult; // total loads in shell node / tension and compression design
        private readonly PdfBarReactionTables pdfBarReactionTables; // Reactions along bars

        public PdfStoreyPlaneReactions(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, 
            PdfCanvasElevation pdfCanvasElevation, PdfReactionTables pdfReactionTables, 
            PdfAnchorageTable pdfAnchorageTable, PdfBarReactionsOnShellResult pdfBarReactionsOnShellResult, 
            PdfBarReactionTables pdfBarReactionTables)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.pdfCanvasElevation = pdfCanvasElevation;
            this.pdfReactionTables = pdfReactionTables;
            this.pdfAnchorageTable = pdfAnchorageTable;
            this.pdfBarReactionsOnShellResult = pdfBarReactionsOnShellResult;
            this.pdfBarReactionTables = pdfBarReactionTables;
        }

        /// <summary>
        /// The datum point is computed once and passed unchanged to all four tables; the reaction
        /// and anchorage tables also receive empty strings for their text arguments.
        /// </summary>
        public void Create()
        {
            CreateHeader();
            Point2D reactionPlaneDatumLocation = this.CreateReactionPlane();
            this.pdfReactionTables.Create(reactionPlaneDatumLocation, "", "");
            this.pdfAnchorageTable.Create(reactionPlaneDatumLocation,"");
            this.pdfBarReactionsOnShellResult.Create(reactionPlaneDatumLocation);
            this.pdfBarReactionTables.Create(reactionPlaneDatumLocation);
        }

        private void CreateHeader()
        {
            // In A4 format the reactions start on a new landscape A3 page; other formats continue
            // on the current page.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() ==
                PrintFormat.A4Format)
            {
                this.pdfBuilder.Add.Page().NewPage(PaperSize.A3).IsLandScape();
            }

            // The heading is added without a section number and without a bookmark.
            this.pdfBuilder.Add.Section(SectionType.Sub2Section)
                .Text(mechanicsLanguage.Reactions.UppercaseFirst()).RemoveSectionNumberAndBookmark(true).AddToDocumentHere();
        }

        /// <summary>
        /// Small reaction plane which information is derived from. The translation is such that the plane is directly under the 
        /// edge plane (pdfreactiontable drawings).
        /// </summary>
        /// <returns></returns>
        private Point2D CreateReactionPlane()
        {
            // The canvas is created in every format, but only in full-size format is the plane
            // drawn onto it, with shells, bars, reactions, anchorage forces, connection results,
            // grid lines and storeys for the load combination returned by the building selector.
            ICanvasBuilderFacade canvasBuilder = this.pdfCanvasElevation.CreateStoreyCanvas(true);

            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
            {
                // Shows lots of object, as the reactions should not yet have been printed.
                var showObjects = new ShowObjects()
                {
                    ShellsIsDrawn = true,
                    BarsOnPlaneIsDrawn = true,
                    BasIntersectingPlaneIsDrawn = true,
                    DrawDimensionResultsLoadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid,
                    RebarAnchorageForcesIsDrawn = true,
                    ReactionIsDrawn = true,
                    PointConnectionResults = true,
                    GridLinesIsDrawn = true,
                    StoreysIsDrawn = true,
                };
                pdfCanvasElevation.CreatePlane(showObjects);
            }


            // Move plane relative to the y direction.
            double distanceBuildingToOriginX = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint.X - buildingSelector.Location.Get.BoundingBox2D().MinimumPoint.X;

            // Scaled by the same factor of 10 as the X offset, so the point and the translation
            // use one scale.
            Point2D planeMinimumPointScaled = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint.DeepCopy().Scale(10);
            PdfPoint leftLowerCornerUnbalanced = canvasBuilder.LeftLowerCornerNoButtons(true);
            PdfPoint leftLowerCornerBalanced = canvasBuilder.LeftLowerCornerNoButtons(false);
            // Horizontal shift between the balanced and unbalanced lower-left corners; subtracting
            // it in the translation cancels that shift.
            double distanceLeftLowerCornerToBalancedLeftLowerCorner = leftLowerCornerBalanced.GetX() - leftLowerCornerUnbalanced.GetX();
            // Only X moves, and Y stays at 0. For example, a balanced corner at 40, an unbalanced
            // corner at 30 and an offset of 0.5 give -10 + 5 = -5.
            canvasBuilder.Translate(-distanceLeftLowerCornerToBalancedLeftLowerCorner + distanceBuildingToOriginX * 10, 0);


            // Read after the translation so that the page point includes it; the canvas is then
            // built, and the point is returned as a Point2D in page coordinates.
            PdfPoint translatedTranslatedPoint = canvasBuilder.GetCurrentPageLocationOfPointOnCanvas(
                planeMinimumPointScaled.X,
                planeMinimumPointScaled.Y);
            canvasBuilder.Build();
            return new Point2D(translatedTranslatedPoint.GetX(), translatedTranslatedPoint.GetY());
        }
    }
}
