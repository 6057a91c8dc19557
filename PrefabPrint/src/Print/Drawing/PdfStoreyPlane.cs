/*
 * Prints one plane page per load combination for a storey into the PDF. Create first points the
 * building selector at the storey and stops if it holds no shells. With a null storey, it keeps
 * whatever location the selector already has. For each combination to print, the selector is
 * switched to that combination, a page is added and the headings are written. PdfStoreyPlaneLoads
 * then draws the loads and reports where it ended, and PdfStoreyPlaneReactions continues from that
 * height. The selector's location and load combination are shared state, so every drawing helper
 * works on the storey and combination set here.
 */
using Common.Geometry;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Storey;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.Dialog;
using PrefabPrint.Print.LoadInformation;
using PrefabPrint.Print.StoreyReactionInformation;
using System;
using System.Collections.Generic;
using System.Linq;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print.Drawing
{
    public class PdfStoreyPlane
    {
        private readonly Common.Language.Mechanics.MechanicsLanguage mechanicsLanguage = new Common.Language.Mechanics.MechanicsLanguage();
        private readonly Domain.Language.Printing.PrintingLanguage printingLanguage = new Domain.Language.Printing.PrintingLanguage();
        private readonly IBuildingSelector buildingSelector;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IPdfBuilder pdfBuilder;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly PdfStoreyPlaneLoads pdfStoreyPlaneLoads;
        private readonly PdfStoreyPlaneReactions pdfStoreyPlaneReactions;
        private readonly IUnitOfWork unitOfWork;

        public PdfStoreyPlane(IBuildingSelector buildingSelector, ILoadCombinationService loadCombinationService, IPdfBuilder pdfBuilder, IPrintTimeEstimation printTimeEstimation, PdfStoreyPlaneLoads pdfStoreyPlaneLoads, PdfStoreyPlaneReactions pdfStoreyPlaneReactions, IUnitOfWork unitOfWork)
        {
            this.buildingSelector = buildingSelector;
            this.loadCombinationService = loadCombinationService;
            this.pdfBuilder = pdfBuilder;
            this.printTimeEstimation = printTimeEstimation;
            this.pdfStoreyPlaneLoads = pdfStoreyPlaneLoads;
            this.pdfStoreyPlaneReactions = pdfStoreyPlaneReactions;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// A null storey is accepted; it skips the shell check and prints with the selector's
        /// current location.
        /// </summary>
        public void Create(IStorey storey)
        {
            if (storey != null)
            {
                // The location is set before the shell test, so the test and all later drawing run
                // against this storey.
                buildingSelector.Location.Set.Storey(storey.Guid).SetLocation(true);
                bool noShells = !buildingSelector.Shells().SelectAll().Any();

                // A storey without shells produces no pages at all, not even the storey header.
                if (noShells)
                {
                    return;
                }
            }

            CreateLoadCombinations();
        }

        private void CreateLoadCombinations()
        {
            // The list is read once; the isFirst flag below depends on a single pass over it.
            List<ILoadCombination> loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();
            // This is true only for the first combination, so the storey header appears once,
            // above the first plane.
            bool isFirst = true;

            foreach (ILoadCombination loadCombination in loadCombinations)
            {
                // Each combination counts as one step of the elevation time estimate and adds a
                // progress line naming it.
                printTimeEstimation.ElevationLoadCombinations().StartIteration();
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine($"{printingLanguage.Printing} {loadCombination.Name}");
                
                // The combination is switched before the size is read and before any drawing, so
                // page size, headings, loads and reactions all belong to it.
                buildingSelector.Loads.Set.LoadCombination(loadCombination.Guid);
                Point2D pdfStoreySize = buildingSelector.Location.Get.GetPdfStoreySize();

                // The A4 setting gives a fixed portrait page. Any other format sizes the page to
                // the storey drawing, so a size of (900, 600) gives a 900 by 600 page.
                if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
                {
                    pdfBuilder.Add.Page()
                              .NewPage(FluentPDF.Enum.PaperSize.A4)
                              .IsPortrait();
                }
                else
                {
                    pdfBuilder.Add.Page()
                              .OtherPageSize()
                              .Width(pdfStoreySize.X)
                              .Height(pdfStoreySize.Y);
                }

                // The header is skipped when the selector holds no storey.
                if (isFirst && buildingSelector.Location.Get.Storey() != null)
                {
                    Header();
                }

                LoadCombinationHeader(loadCombination.Guid);

                // Create returns the vertical cursor position where the load drawing ended. The
                // cursor moves to the left edge at that height, so the reactions start below the
                // loads.
                double currentCursorYPosition = pdfStoreyPlaneLoads.Create();
                pdfBuilder.Set.CursorPositionPage(0, currentCursorYPosition);
                pdfStoreyPlaneReactions.Create();
                isFirst = false;
            }
        }

        private void Header()
        {
            // The name falls back to the first storey in the repository when the selected storey
            // is missing or has an empty name.
            string name = buildingSelector.Location.Get.Storey()?.Name ?? "";

            if (string.IsNullOrEmpty(name))
            {
                name = unitOfWork.StoreyRepository.GetAll().FirstOrDefault()?.Name;
            }

            // This is an unnumbered, unbookmarked section whose reference comes from the
            // selector's storey reference.
            pdfBuilder.Add
                      .Section(SectionType.Section)
                      .Text(name)
                      .RemoveSectionNumberAndBookmark(true)
                      .ReferenceForThis(buildingSelector.Reference.Storey())
                      .AddToDocumentHere();
        }

        private void LoadCombinationHeader(Guid loadCombinationGuid)
        {
            // The plane reference prefix followed by the combination's Guid gives each
            // combination's section its own reference.
            string reference = $"{buildingSelector.Reference.Plane()}{loadCombinationGuid}";
            // The name is looked up in the repository by Guid rather than taken from the loop's
            // combination object.
            string planeName = $"{mechanicsLanguage.LoadCombination} {unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid).Name}";

            pdfBuilder.Add
                      .Section(SectionType.Section)
                      .Text(planeName)
                      .ReferenceForThis(reference)
                      .AddToDocumentHere();
        }
    }
}
