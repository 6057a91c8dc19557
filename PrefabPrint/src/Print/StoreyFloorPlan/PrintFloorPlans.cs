/*
 * Adds the floor-plan chapter of the printed PDF, one storey plan per page, in up to four variants
 * switched on by print settings. The variants are plain plans, all load combinations on one page,
 * one load combination per page, and the maximum value per load-combination type. For each
 * variant, FloorPlans walks every storey and selects its horizontal plane. It skips storeys with
 * neither shells nor bars, sizes a page from the storey's bounding box plus space for headers and
 * buttons, and draws the storey. The type field, set by FloorPlans, steers progress tracking, page
 * size, shown objects, section text and button height. isChapterPrinted puts the chapter header on
 * the first printed page across all variants, and isSectionSet does the same for each variant's
 * section heading.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Architecture;
using Common.Language.Mechanics;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Storey;
using Domain.Language.Printing;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.Drawing;
using PrefabPrint.Print.Dialog;

namespace PrefabPrint.Print.StoreyFloorPlan
{
    public class PrintFloorPlans
    {
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly ILoadCombinationService loadCombinationService;
        /// <summary>
        /// Current variant, set at the start of FloorPlans and read by Get, AddStorey, GetPageSize,
        /// GetShowStoreyObject, SetSection and RightSideIconHeight.
        /// </summary>
        private StoreyFloorPlanEnum type;
        /// <summary>
        /// Shared across all variants within one AddFloorPlansSetToPrint call, so the chapter
        /// heading is printed only once.
        /// </summary>
        private bool isChapterPrinted;

        private readonly PdfCanvasStoreyPlane pdfCanvasStoreyPlane;

        public PrintFloorPlans(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder,
            IPrintTimeEstimation printTimeEstimation, ILoadCombinationService loadCombinationService,
            PdfCanvasStoreyPlane pdfCanvasStoreyPlane)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.printTimeEstimation = printTimeEstimation;
            this.loadCombinationService = loadCombinationService;
            this.pdfCanvasStoreyPlane = pdfCanvasStoreyPlane;
        }

        public void AddFloorPlansSetToPrint()
        {
            // Reset on each call, so a second call prints the chapter header again.
            isChapterPrinted = false;
            // The chapter message is added only when at least one floor-plan setting is on.
            if (unitOfWork.PrintSettingsRepository.AnyPrintFloorPlan())
            {
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine().AppendLine(architectureLanguage.FloorPlans.UppercaseFirst());
            }

            // Variants run in a fixed order: plain, all-in-one, one per page, maximum. The plain
            // variant logs its message after drawing, while the others log theirs before.
            if (unitOfWork.PrintSettingsRepository.GetPrintFloorPlan())
            {
                FloorPlans(StoreyFloorPlanEnum.FloorPlan);
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(printingLanguage.PrintFloorPlans.UppercaseFirst());
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanAllLoadCombinationsInOne())
            {
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(mechanicsLanguage.LoadCombinations.UppercaseFirst());
                FloorPlans(StoreyFloorPlanEnum.AllLoadCombinationOnPage);
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanOneLoadCombinationPerPage())
            {
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(mechanicsLanguage.LoadCombinations.UppercaseFirst());
                FloorPlans(StoreyFloorPlanEnum.OneLoadCombinationOnPage);
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanMaximumLoadCombinationType())
            {
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(printingLanguage.MaximumLoadCombinationType.UppercaseFirst());
                FloorPlans(StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage);
            }
        }

        private void FloorPlans(StoreyFloorPlanEnum floorPlanTypeEnum)
        {
            type = floorPlanTypeEnum;
            var isSectionSet = false;

            // Progress tracker for this variant; StartIteration runs for every storey, including
            // skipped ones, and Finish runs after the loop.
            var floorPlanPrintProgress = Get();
            var storeys = unitOfWork.StoreyRepository.GetAll().ToList();

            foreach (var storey in storeys)
            {
                // Select and controll selection
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(storey.Name.UppercaseFirst());
                floorPlanPrintProgress.StartIteration();
                // The selector is cleared and then limited to this storey's plane. GetPageSize,
                // AddStorey and the drawing all read from this selection.
                buildingSelector.Clear().Location.Set.StoreyHorizontalPlane(storey.Guid);
                // A storey with neither shells nor bars produces no page and leaves both flags
                // untouched, so the headings move to the next storey that is printed.
                if (!buildingSelector.Shells().SelectAll().Any() && !buildingSelector.Bars().SelectAll().Any())
                    continue;

                // Add page
                var pageSize = GetPageSize();

                // The first page of the chapter gets 3.0 extra height, and the first page of each
                // variant gets 2.6 more, both before the tenfold scale, to make room for the
                // headings printed at its top.
                if (!isChapterPrinted)
                {
                    pageSize.Add(0.0, 3.0);
                }

                if (!isSectionSet)
                {
                    pageSize.Add(0.0, 2.6);
                }

                // Page dimensions are ten times the units produced by GetPageSize.
                pageSize.Scale(10.0);
                pdfBuilder.Add.Page().OtherPageSize().Width(pageSize.X).Height(pageSize.Y);

                // Set header and section
                if (!isChapterPrinted)
                {
                    PrintChapterHeader();
                }
 
                if (!isSectionSet)
                {
                    SetSection();
                }
                // Both flags are set only after a page was actually printed, so later storeys and
                // variants skip the headings.
                isChapterPrinted = true;
                isSectionSet = true;

                AddStorey();
            }

            printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine();
            floorPlanPrintProgress.Finish();
        }

        private IProgressStartFinish Get()
        {
            // Maps the variant to its progress tracker; an unknown value throws
            // ArgumentOutOfRangeException.
            return type switch
            {
                StoreyFloorPlanEnum.FloorPlan => printTimeEstimation.FloorPlan(),
                StoreyFloorPlanEnum.OneLoadCombinationOnPage => printTimeEstimation.FloorPlanOneLoadCombinationPerPage(),
                StoreyFloorPlanEnum.AllLoadCombinationOnPage => printTimeEstimation.FloorPlanAllLoadCombinationsInOne(),
                StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage => printTimeEstimation.FloorPlanMaximumLoadCombinationType(),
                _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
            };
        }

        private void AddStorey()
        {
            // Add Storey
            var storey = buildingSelector.Location.Get.Storey();
            // When no storey is selected, a placeholder named "None" is used so the heading still
            // has text.
            if (storey == null)
            {
                storey = new Storey { Name = "None" };
            }
            // Plain plans have no variant section, so each storey is a Section; in the other
            // variants it is a SubSection under the variant's section. The reference joins the
            // storey Guid with the variant name, so the same storey gets distinct references in
            // each variant.
            pdfBuilder.Add.Section(type == StoreyFloorPlanEnum.FloorPlan ? SectionType.Section : SectionType.SubSection)
                .Text(storey.Name).ReferenceForThis(storey.Guid + type.ToString()).AddToDocumentHere();

            // Load combination
            if (type == StoreyFloorPlanEnum.OneLoadCombinationOnPage)
            {
                // The one-per-page variant draws its canvases inside LoadCombinations and must not
                // fall through to the single canvas below.
                LoadCombinations();
                return;
            }

            // Moves the cursor 10 below the storey heading before the canvas is created;
            // LoadCombinations does the same after each combination heading.
            var yCorrectionPositionFromSection = pdfBuilder.Get.YCursorPositionPage() - 10.0;
            pdfBuilder.Set.CursorPositionPage(0.0, yCorrectionPositionFromSection);

            // Main --------------------------------------------------
            pdfCanvasStoreyPlane.CreateCanvas(false);
            pdfCanvasStoreyPlane.Draw(type, GetShowStoreyObject());
            pdfBuilder.ContinueCanvas().Build();
        }

        private void LoadCombinations()
        {
            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint();
            // The first combination uses the page FloorPlans already added with the storey
            // heading. Each later combination gets a fresh page sized by GetPageSize, without the
            // extra heading height.
            var first = true;

            foreach (var loadCombination in loadCombinations)
            {
                if (!first)
                {
                    // Add page
                    var pageSize = GetPageSize();
                    pageSize.Scale(10.0);
                    pdfBuilder.Add.Page().OtherPageSize().Width(pageSize.X).Height(pageSize.Y);
                }
                else first = false;

                // Load combination
                pdfBuilder.Add.Section(SectionType.Sub2Section).Text(loadCombination.Name).AddToDocumentHere();
                // Sets the selector's load combination before the canvas is drawn, so the drawing
                // shows this combination.
                buildingSelector.Loads.Set.LoadCombination(loadCombination.Guid);

                var yCorrectionPositionFromSection = pdfBuilder.Get.YCursorPositionPage() - 10.0;
                pdfBuilder.Set.CursorPositionPage(0.0, yCorrectionPositionFromSection);

                // Load combination
                pdfCanvasStoreyPlane.CreateCanvas(false);
                pdfCanvasStoreyPlane.Draw(type, GetShowStoreyObject());
                pdfBuilder.ContinueCanvas().Build();
            }
        }

        private Point2D GetPageSize()
        {
            // Rectangle
            var boundingBox = buildingSelector.Location.Get.BoundingBox2D();
            var showObjects = GetShowStoreyObject();

            // Vertical space for buttons is the taller of the layer-button column and the
            // right-side icons; GetPageSize divides it by 10 to convert it to bounding-box units.
            var latteralMuliplierToButtonHeight = showObjects.LayerButtonHeight(buildingSelector);
            latteralMuliplierToButtonHeight = Math.Max(latteralMuliplierToButtonHeight, RightSideIconHeight());

            // Width margin is 16, plus 12 more when reactions are drawn; height margin is 11 plus
            // 5, or 16.
            var headerXAddition = 16;
            if(showObjects.ReactionsIsDrawn)
                headerXAddition += 12;
            var headerYAddition = 11 + 5;

            var x = boundingBox.MaximumPoint.X - boundingBox.MinimumPoint.X + headerXAddition;
            // Example: a bounding box of 40 by 25, all load combinations on one page with 5
            // combinations, and a layer-button height below 161. The icon height is 101 + 12 × 5 =
            // 161, so y = max(25, 16.1) + 16 = 41 and x = 40 + 16 + 12 = 68.
            var y = Math.Max(boundingBox.MaximumPoint.Y - boundingBox.MinimumPoint.Y, latteralMuliplierToButtonHeight / 10.0) + headerYAddition;

            return new Point2D(x, y);
        }

        private ShowStoreyObjects GetShowStoreyObject()
        {
            // The four cases differ only in that the plain plan sets StabilizingSystemIsolate,
            // which is true when any shell FEM mark or bar is stabilizing, while the three load
            // variants set ReactionsIsDrawn. A new object is built on every call.
            return type switch
            {
                StoreyFloorPlanEnum.FloorPlan => new ShowStoreyObjects
                {
                    ColumnsIsDrawn = true,
                    BeamsIsDrawn = true,
                    RebarAnchorageIsDrawn = true,
                    ShellsIsDrawn = true,
                    DimensionLinesIsDrawn = true,
                    GridLinesIsDrawn = true,
                    StabilizingSystemIsolate = buildingSelector.Shells().GetFEMMarks().Any(x => x.Element.IsStabilizingElement) || buildingSelector.Bars().SelectAll().Any(x => x.Element.IsStabilizingElement)
                },
                StoreyFloorPlanEnum.OneLoadCombinationOnPage => new ShowStoreyObjects
                {
                    ColumnsIsDrawn = true,
                    BeamsIsDrawn = true,
                    RebarAnchorageIsDrawn = true,
                    ShellsIsDrawn = true,
                    DimensionLinesIsDrawn = true,
                    GridLinesIsDrawn = true,
                    ReactionsIsDrawn = true,
                },
                StoreyFloorPlanEnum.AllLoadCombinationOnPage => new ShowStoreyObjects
                {
                    ColumnsIsDrawn = true,
                    BeamsIsDrawn = true,
                    RebarAnchorageIsDrawn = true,
                    ShellsIsDrawn = true,
                    DimensionLinesIsDrawn = true,
                    GridLinesIsDrawn = true,
                    ReactionsIsDrawn = true,
                },
                StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage => new ShowStoreyObjects
                {
                    ColumnsIsDrawn = true,
                    BeamsIsDrawn = true,
                    RebarAnchorageIsDrawn = true,
                    ShellsIsDrawn = true,
                    DimensionLinesIsDrawn = true,
                    GridLinesIsDrawn = true,
                    ReactionsIsDrawn = true,
                },
                _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
            };
        }

        private void SetSection()
        {
            // Plain plans add no variant section; the two load-combination page variants share one
            // section text and the reference "LoadCombinationFloorPlanChapter".
            switch (type)
            {
                case StoreyFloorPlanEnum.FloorPlan:
                    return;
                case StoreyFloorPlanEnum.OneLoadCombinationOnPage:
                case StoreyFloorPlanEnum.AllLoadCombinationOnPage:
                    pdfBuilder.Add.Section(SectionType.Section).Text(mechanicsLanguage.LoadCombinations).
                        ReferenceForThis("LoadCombinationFloorPlanChapter").AddToDocumentHere();
                    return;
                case StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage:
                    pdfBuilder.Add.Section(SectionType.Section).Text(printingLanguage.MaximumLoadCombinationType.UppercaseFirst()).
                        ReferenceForThis("MaximumLoadCombinationFloorPlanChapter").AddToDocumentHere();
                    return;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        private void PrintChapterHeader()
        {
            pdfBuilder.Add.Section(SectionType.Chapter).Text(architectureLanguage.FloorPlans.UppercaseFirst()).ReferenceForThis("FloorPlanChapter").AddToDocumentHere();
        }

        private double RightSideIconHeight()
        {
            unitOfWork.OtherProjectInformationRepository.IsPlasticOptimized();

            // Heights in button units, compared against the layer-button height and divided by 10
            // in GetPageSize.
            const int staticButtonHeight = 88;
            const int buttonHeight = 12;
            const int deltaStaticButtonHeight = 101;

            // Plain plans need no icon space and one-per-page needs 88. The two other variants
            // need 101 plus 12 per printed combination or type, so 3 types give 137.
            return type switch
            {
                StoreyFloorPlanEnum.FloorPlan => 0,
                StoreyFloorPlanEnum.OneLoadCombinationOnPage => staticButtonHeight,
                StoreyFloorPlanEnum.AllLoadCombinationOnPage=> deltaStaticButtonHeight + buttonHeight * loadCombinationService.GetAllCalculatedToPrint().Count(),
                StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage => deltaStaticButtonHeight + buttonHeight * loadCombinationService.GetAllLoadCombinationTypesToPrint().Count(),
                _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
            };
        }
    }
}
