/*
 * Produces shell PDF reports through a shared PDF builder. One report covers edge connections for
 * the selected slab and fictitious shell elements. A design report is written on a background
 * thread behind a progress dialog. A third path sends one print job per plane. Output goes to the
 * path given to SetPath, or else to a per-instance temp file that is handed to the builder just
 * before a report starts. PrintPlanesOneByOne rewrites print settings and element print flags,
 * prints, and then restores both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.UnitOfWork;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Services;
using Common.ViewModels.Dialogs;
using Domain.Language.Printing;
using Domain.Services.Element;
using Domain.Services.Print.Shells;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.Models.Dimension;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.File.IO;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Icons;
using PrefabPrint.Print.FrontPage;
using Domain.Print;
using Domain.DataTransferObject.Enums;
using FluentPDF.Enum;
using PrefabPrint.Print.Element;

namespace PrefabPrint.Print.Drawing.Shell
{
    public class PrintShells : IPrintShells
    {
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly PdfIcons pdfIcons;
        private readonly CompanyInformation companyInformation;

        private string filePath;
        /// <summary>
        /// Becomes true once SetPath has given the builder a path, which stops GiveDefaultPath from
        /// replacing it.
        /// </summary>
        private bool isPathGiven;
        private readonly PrintShellEdgeConnections printShellEdgeConnections;
        private readonly PrintShellDesignReport printShellDesignReport;
        /// <summary>
        /// Replaced on every design report run, so it holds the dialog for the most recent run
        /// only.
        /// </summary>
        private DialogProgressBoxViewModel dialogProgressBoxViewModel;
        private bool dialogStarted;

        public PrintShells(
            IUnitOfWork unitOfWork,
            IElementJoinedMarkService elementJoinedMarkService,
            IFileLocations fileLocations,
            IPdfBuilder pdfBuilder,
            IBuildingSelector buildingSelector,
            PrintShellDesignReport printShellDesignReport,
            PrintShellEdgeConnections printShellEdgeConnections, 
            PdfIcons pdfIcons,
            CompanyInformation companyInformation)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.printShellDesignReport = printShellDesignReport;
            this.printShellEdgeConnections = printShellEdgeConnections;
            this.pdfIcons = pdfIcons;
            this.companyInformation = companyInformation;
            // Default target is a fresh temp file, so runs that never call SetPath do not
            // overwrite each other; the path is handed to the builder only when a report starts.
            filePath = $@"{fileLocations.TempDirectory}\{Guid.NewGuid()}.pdf";
        }

        /// <summary>
        /// Passes the path to the builder at once and returns this, so a report call can follow in
        /// the same expression.
        /// </summary>
        public IPrintShells SetPath(string inputFilePath)
        {
            filePath = inputFilePath;
            pdfBuilder.Path(filePath);
            isPathGiven = true;
            return this;
        }

        public void PrintShellsEdgeConnections(IEnumerable<Guid> elementGuids)
        {
            GiveDefaultPath();
            companyInformation.AddToDocument();
            // Materialised once because it is the inner sequence of two joins. A Guid listed twice
            // yields its element twice, so that page is added twice; Guids with no matching
            // element are ignored.
            var guids = elementGuids.ToList();
            foreach (var element in elementJoinedMarkService.GetSlabElements().Join(guids, (IElementDefinition<ISlabMark> element) => element.Element.Guid, (guid) => guid,
                (elementDefinition, mark) => elementDefinition))
            {
                // Slab pages take their colour from the material type of the element's material.
                var color = unitOfWork.MaterialRepository.Get(element.Mark.Material).MaterialType.Color();
                printShellEdgeConnections.AddShell(element, color);
            }

            foreach (var element in elementJoinedMarkService.GetFictitiousShellElements().Join(guids, 
                (IElementDefinition<IFictitiousShellMark> element) => element.Element.Guid, (guid) => guid,
                (elementDefinition, mark) => elementDefinition))
            {
                printShellEdgeConnections.AddShell(element, FluentPDF.Enum.Color.Blue);
            }
            // Close is called once, after both slab and fictitious shell pages have been added.
            pdfBuilder.Close();
        }

        /// <summary>
        /// Shows the dialog on its own thread through the UI manager; its time estimate counts one
        /// iteration per element.
        /// </summary>
        private void Dialog(IEnumerable<IElementDefinition<ICoverMark>> elements)
        {
            dialogProgressBoxViewModel = new DialogProgressBoxViewModel()
            {
                Title = printingLanguage.Printing,
                CancelText = defaultLanguage.Cancel,
                DialogWindowName = "PrintFile",
            };
            IoC.Get<IUIManager>().ShowProgressDialogOwnThread(dialogProgressBoxViewModel);

            dialogProgressBoxViewModel.TimeEstimation
                .AddNewTimeEstimates("OnlyShells")
                .SetObjectSize(unitOfWork.Size)
                .SetIterations(elements.Count())
                .AddNoDefaultMessage();
            dialogStarted = true;
        }

        public void PrintShellDesignReport(IEnumerable<Guid> elementGuids)
        {
            // Materialised before the thread starts, so the worker and the dialog's iteration
            // count see the same elements.
            var elements = elementJoinedMarkService.GetSlabElements(elementGuids).ToList();
            GiveDefaultPath();
            Dialog(elements);

            // The method returns as soon as the thread starts; the PDF is finished only when Print
            // reaches Close on that thread.
            var thread = new System.Threading.Thread(() =>
            {
                Print(elements);
            });
            thread.Start();
        }

        private void GiveDefaultPath()
        {
            // When SetPath was called earlier, the builder already has that path, so the temp path
            // is applied only when no path was given.
            if (!isPathGiven)
            {
                pdfBuilder.Path(filePath);
            }
        }

        private void Print(IEnumerable<IElementDefinition<ICoverMark>> elements)
        {
            // Runs on the worker thread started by PrintShellDesignReport; the icons are added as
            // images before the report pages.
            companyInformation.AddToDocument();
            pdfIcons.AddIconAsImagesToPdf();

            printShellDesignReport.PrintSelection(elements); 
            pdfBuilder.Close();
        }

        public void PrintPlanesOneByOne(IEnumerable<Plane> planes)
        {
            var previousElementPrintAllowed = new List<bool>();
            // The snapshot is taken before any setter below runs, so the original values can be
            // written back after all planes are printed.
            var printSettings = unitOfWork.PrintSettingsRepository.GetAllPrintSettings().DeepCopy();
            // Floor plan output is switched off and elevation output switched on for every
            // per-plane print.
            unitOfWork.PrintSettingsRepository.SetPrintFloorPlan(false);
            unitOfWork.PrintSettingsRepository.SetFloorPlanOneLoadCombinationPerPage(false);
            unitOfWork.PrintSettingsRepository.SetFloorPlanAllLoadCombinationsInOne(false);
            unitOfWork.PrintSettingsRepository.SetFloorPlanMaximumLoadCombinationType(false);

            unitOfWork.PrintSettingsRepository.SetPrintElevations(true);
            unitOfWork.PrintSettingsRepository.SetPrintMaximumElevations(true);

            // Saves each element's flag in enumeration order and then clears it. The restore step
            // indexes this list in the same order, so GetAll must return the same elements in the
            // same order throughout.
            foreach (var element in unitOfWork.ElementRepository.GetAll())
            {
                previousElementPrintAllowed.Add(element.IsElementPrinted);
                element.IsElementPrinted = false;
            }

            foreach (var plane in planes)
            {
                // Flags are cleared again for every plane, so each print contains only the current
                // plane's elements.
                foreach (var element in unitOfWork.ElementRepository.GetAll())
                {
                    element.IsElementPrinted = false;
                }

                // The selection is reset and limited to this plane; only the shells and bars
                // selected there are flagged.
                buildingSelector.Clear().Location.Set.Plane(plane).SetLocation(true);

                var elementsToPrint = new List<IElement>();

                elementsToPrint.AddRange(buildingSelector.Shells().SelectAll().Select(x => x.Element));
                elementsToPrint.AddRange(buildingSelector.Bars().SelectAll().Select(x => x.Element));

                foreach (var element in elementsToPrint)
                {
                    element.IsElementPrinted = true;
                }

                // PrintFile is called once per plane. With no planes nothing is printed, but the
                // settings and flags are still restored.
                IoC.Get<IPrinter>().PrintFile();
            }

            var j = 0;
            // Example: if A was printed and B was not, the saved list is [true, false], and A and
            // B get those values back.
            foreach (var element in unitOfWork.ElementRepository.GetAll())
            {
                element.IsElementPrinted = previousElementPrintAllowed[j];
                j++;
            }

            // Only the six settings changed above are restored from the snapshot.
            unitOfWork.PrintSettingsRepository.SetPrintFloorPlan(printSettings.PrintFloorPlan);
            unitOfWork.PrintSettingsRepository.SetFloorPlanOneLoadCombinationPerPage(printSettings.PrintFloorPlanLoadCombinationPerPage);
            unitOfWork.PrintSettingsRepository.SetFloorPlanAllLoadCombinationsInOne(printSettings.PrintFloorPlanAllLoadCombinationsInOne);
            unitOfWork.PrintSettingsRepository.SetFloorPlanMaximumLoadCombinationType(printSettings.PrintFloorPlanMaximumLoadCombinationType);
            unitOfWork.PrintSettingsRepository.SetPrintElevations(printSettings.PrintElevations);
            unitOfWork.PrintSettingsRepository.SetPrintMaximumElevations(printSettings.PrintMaximumElevations);
        }

    }
}
