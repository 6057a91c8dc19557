/*
 * Writes a PDF report for a list of shell elements, one custom-sized page each, under a single
 * shell-elements chapter. Print opens a progress dialog and adds cross-section images once. For
 * each element it selects that shell alone, sizes the page over all load combinations, and writes
 * headings, a canvas with layer panels, the element drawing with anchorage and bars, the element
 * loads and, below them, the reactions. The y position recorded after the force heading and the
 * span returned by the load builder tie the two halves together: the reactions heading and the
 * reactions canvas offset are both measured from them. The progress message shows the running
 * element and ends with the number printed.
 */
using Common.ExtensionMethods;
using Common.Geometry;
using Common.InversionOfControl.FluentAPI;
using Common.Interfaces.Common;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.Language.ElementTypes;
using Domain.Language.Printing;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Reference;
using FluentPDF.Text;
using PrefabPrint.Print.Drawing.Object;
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers;
using PrefabPrint.Print.SingleElement.Shell;
using PrefabPrint.Print.SingleElement.Shell.Loads;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Print.Drawing.Shell
{
    public class PrintShellDesignReport
    {
        private readonly Domain.Language.ElementTypes.ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly Common.Language.Default.DefaultLanguage defaultLanguage = new Common.Language.Default.DefaultLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly Common.Language.Mechanics.MechanicsLanguage mechanicsLanguage = new Common.Language.Mechanics.MechanicsLanguage();
        private readonly IBuildingSelector buildingSelector;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfSections pdfSections;
        private readonly PdfSingleElement pdfSingleElement;
        private readonly LoadCombinationLayerButtons loadCombinationLayerButtons;
        private readonly AddAllElementLoads addAllElementLoads;
        private readonly AddElementReactions addElementReactions;
        /// <summary>
        /// This holds the cursor height just under the current element's force heading; the
        /// reactions are placed relative to it.
        /// </summary>
        private double yForceLocation;
        /// <summary>
        /// A new dialog is created on each non-empty Print call and used for the progress text and
        /// the time estimate.
        /// </summary>
        private DialogProgressBoxViewModel dialogProgressBoxViewModel;

        public PrintShellDesignReport(IBuildingSelector buildingSelector, ILoadCombinationService loadCombinationService, IPdfBuilder pdfBuilder, PdfSections pdfSections, PdfSingleElement pdfSingleElement, LoadCombinationLayerButtons loadCombinationLayerButtons, AddAllElementLoads addAllElementLoads, AddElementReactions addElementReactions)
        {
            this.buildingSelector = buildingSelector;
            this.loadCombinationService = loadCombinationService;
            this.pdfBuilder = pdfBuilder;
            this.pdfSections = pdfSections;
            this.pdfSingleElement = pdfSingleElement;
            this.loadCombinationLayerButtons = loadCombinationLayerButtons;
            this.addAllElementLoads = addAllElementLoads;
            this.addElementReactions = addElementReactions;
        }

        /// <summary>
        /// The sequence is copied to a list so it is enumerated only once.
        /// </summary>
        public void PrintSelection(IEnumerable<IElementDefinition<ICoverMark>> elements)
        {
            Print(elements.ToList());
        }

        private void Print(IList<IElementDefinition<ICoverMark>> elements)
        {
            // An empty selection returns before any dialog, page or chapter is created.
            if (!elements.Any())
            {
                return;
            }

            dialogProgressBoxViewModel = Common.InversionOfControl.Base.IoC.UI.GetProgressDialogViewModel("PrintFile", 10000);

            dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(printingLanguage.PrintingShells);
            dialogProgressBoxViewModel.MessageStringBuilder.IsEllipsisAtEnd(true);

            bool isFirst = true;
            // Cross-section images are added once per call, before the first element's page.
            pdfSections.AddCrossSectionsAsImagesToPdf();

            int i = 0;
            // The count prefix stays in the message. Each element appends its own text after it
            // and deletes it once printed, and the final count is appended after the loop.
            dialogProgressBoxViewModel.MessageStringBuilder
                                      .Append($"{printingLanguage.NumberOfPrintedShells} ");

            foreach (var element in elements)
            {
                // The start position and length of this element's text are recorded so that span
                // can be deleted after the element is printed.
                int lastShellMessageStart = dialogProgressBoxViewModel.MessageStringBuilder.GetCurrentValue().Length;
                dialogProgressBoxViewModel.MessageStringBuilder
                                          .Append($"{i} - {printingLanguage.CurrentElement} {element.Element.Name}");
                int numberOfLastShellChars = dialogProgressBoxViewModel.MessageStringBuilder.GetCurrentValue().Length - lastShellMessageStart;

                dialogProgressBoxViewModel.TimeEstimation.StartIteration("OnlyShells");

                // Clearing first leaves only this shell selected, so the page size, drawing, loads
                // and reactions are for it alone.
                buildingSelector.Clear().Location.Set.SelectShell(element.Element.Guid);

                // The page is added before the headings so they land on the new page sized for
                // this element.
                PageSize();

                // The chapter with reference "ShellSingle" is written only above the first
                // element.
                if (isFirst)
                {
                    pdfBuilder.Add
                              .Section(SectionType.Chapter)
                              .Text(elementTypesLanguage.ShellElements)
                              .ReferenceForThis("ShellSingle")
                              .AddToDocumentHere();

                    isFirst = false;
                }

                pdfBuilder.Add
                          .Section(SectionType.SubSection)
                          .Text(element.Element.Name)
                          .AddToDocumentHere();

                pdfBuilder.Add
                          .Section(SectionType.Sub2Section)
                          .Text(mechanicsLanguage.Force.UppercaseFirst())
                          .RemoveSectionNumberAndBookmark(true)
                          .AddToDocumentHere();

                // This is recorded before the canvas is added. Both the reactions heading and the
                // reactions canvas offset are measured from this height.
                yForceLocation = pdfBuilder.Get.YCursorPositionPage();

                AddCanvas();
                
                // Membership layer buttons come before the panels and the element drawing; load
                // combination buttons follow after the bars.
                loadCombinationLayerButtons.AddMemberShipLayersAllLoadCombinationsToPrint();
                Button();

                pdfSingleElement.Print(element);
                pdfSingleElement.RebarAnchorage();
                pdfSingleElement.AddBars();

                loadCombinationLayerButtons.AddLoadCombinationsButtonsAllLoadCombinationsToPrint();

                // Build returns the height taken by the loads, and 25 more leaves a gap. For
                // yForceLocation 700 and a build height of 275, span is 300 and the reactions
                // heading goes at y = 400.
                double span = addAllElementLoads.Build() + 25;

                double currentLocationY = yForceLocation - span;
                pdfBuilder.Set.CursorPositionPage(0, currentLocationY);
                
                pdfBuilder.Add.Section(SectionType.Sub2Section)
                          .Text(mechanicsLanguage.Reactions.UppercaseFirst())
                          .RemoveSectionNumberAndBookmark(true)
                          .AddToDocumentHere();

                // The reactions are drawn on the same canvas shifted by minus the span minus the
                // largest load size, so span 300 and size 40 give -340. The reference point for
                // the reactions gets the same shift, so they line up under the loads.
                double yByForces = -span - pdfBuilder.Settings.Sizes.GetMaximumLoadSize();
                pdfBuilder.ContinueCanvas().TranslateNewObjectsBy(0, yByForces);
                Point2D referencePointForRebars = addAllElementLoads.GetLowerLeftCornerCanvasPoint().Add(0, yByForces);

                addElementReactions.Print(buildingSelector, referencePointForRebars);
                // The canvas is released only after the reactions, so the translation stays in
                // effect for them.
                pdfBuilder.ContinueCanvas().Release();
                i++;

                dialogProgressBoxViewModel.MessageStringBuilder
                                          .Delete(lastShellMessageStart - 3, numberOfLastShellChars);
            }

            // After the loop, the number of printed elements is appended; with three elements the
            // message ends in 3.
            dialogProgressBoxViewModel.MessageStringBuilder
                                      .Append($"{i}");

            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("OnlyShells");
            // Once printing is done, the dialog's cancel button reads OK.
            dialogProgressBoxViewModel.CancelText = defaultLanguage.Ok.ToUpperInvariant();
        }

        private void AddCanvas()
        {
            // HereAt receives 220 plus the larger of the largest line-load and point-force sizes;
            // sizes of 30 and 45 give 265.
            double maximumSize = Math.Max(pdfBuilder.Settings.Sizes.GetMaximumLineLoadSize(), pdfBuilder.Settings.Sizes.GetMaximumPointForceSize());

            pdfBuilder.Add
                      .Canvas()
                      .HereAt(220 + maximumSize)
                      .LeftTop();
        }

        private void Button()
        {
            // The panel starts at the maximum corner of the element's bounding box without
            // anchorage, scaled by 10, then shifted by (50, 5). A corner of (30, 12) becomes (300,
            // 120) and then (350, 125), and the buttons start 60 further along X at (410, 125).
            Point2D panelStart = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MaximumPoint.DeepCopy().Scale(10).Add(new Point2D(50, 5));
            Point2D panelButtons = panelStart.DeepCopy().Add(new Point2D(60, 0));

            // These empty shapes only move to a point and are registered under the build
            // references "LeftSidePanel" and "RightSidePanelButtons".
            pdfBuilder.ContinueCanvas()
                      .AddShape()
                      .MoveTo(panelStart.X, panelStart.Y)
                      .SetBuildReference("LeftSidePanel")
                      .Set()
                      .Build();

            pdfBuilder.ContinueCanvas()
                      .AddShape()
                      .MoveTo(panelButtons.X, panelButtons.Y)
                      .SetBuildReference("RightSidePanelButtons")
                      .Set()
                      .Build();

            // The Layers caption is placed at the panel start under the same "LeftSidePanel"
            // reference, vertically centred on that point.
            pdfBuilder.ContinueCanvas()
                      .AddText()
                      .RelativeToCanvas(panelStart.X, panelStart.Y)
                      .Append(printingLanguage.Layers.UppercaseFirst())
                      .SetBuildReference("LeftSidePanel")
                      .VerticalAlignment(VerticalAlignment.Middle)
                      .FontSize(16)
                      .Build();
        }

        private void PageSize()
        {
            // This is the minimum width added for combination names, used when every name measures
            // narrower than 50.
            double maxTextWidth = 50;

            Point2D size = new Point2D(0, 0);
            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();

            // Setting each combination in turn leaves the selector on the last one when the loop
            // ends.
            foreach (var loadCombination in loadCombinations)
            {
                buildingSelector.Loads.Set.LoadCombination(loadCombination.Guid);
                // Keeps the largest storey drawing size over all combinations, so one page fits
                // every combination's plane.
                size.MaximumSize(buildingSelector.Location.Get.GetPdfStoreySize());
                maxTextWidth = Math.Max(maxTextWidth, pdfBuilder.Add.Text(loadCombination.Name).GetTextSize().GetX());
            }

            // The width of the widest combination name is added to the drawing width.
            size.Add(maxTextWidth, 0);
            // Height is at least 12 per combination plus 180, so five combinations need at least
            // 240.
            size.MaximumSize(0, (loadCombinations.Count * 12) + 180);

            pdfBuilder.Add
                      .Page()
                      .OtherPageSize()
                      .Width(size.X)
                      .Height(size.Y);
        }
    }
}
