/*
 * Estimates how long a print will take and feeds those estimates to a progress dialog. Initialize
 * starts a background thread that, while holding estimationLock, builds the dialog view model and
 * registers one time estimate per print stage enabled by the current print settings, then shows
 * the dialog. Each stage method only records its stage name in progressName and returns this
 * object, so print code can call a stage method and then StartIteration or Finish on the result.
 * Those calls read the recorded name and forward it to the view model's time estimation.
 * SetViewModel waits on the same lock, so progress calls that arrive while estimates are still
 * being registered block until the view model is filled.
 */
using System;
using System.Linq;
using System.Threading;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Services;
using Common.ViewModels.Dialogs.ProgressBox.Builders;
using Domain.File.IO;
using Domain.Language.Printing;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using Common.ViewModels.Dialogs.ProgressBox;
using FluentPDF.File;

namespace PrefabPrint.Print.Dialog
{
    public class PrintTimeEstimation : IPrintTimeEstimation, IProgressStartFinish
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IElementService elementService;
        /// <summary>
        /// Supplies the localised dialog title and the per-stage reading messages; defaultLanguage
        /// below supplies the cancel button text.
        /// </summary>
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage(); 
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        /// <summary>
        /// Name of the stage most recently selected. TimeGuess writes it on the dialog thread while
        /// registering estimates, and print code writes it again through the stage methods, so
        /// whichever caller set it last wins.
        /// </summary>
        private string progressName;
        /// <summary>
        /// Null until Dialog builds it, or until SetViewModel fetches it from the UI by window name
        /// when a progress call comes first.
        /// </summary>
        private DialogProgressBoxViewModel dialogProgressBoxViewModel;
        /// <summary>
        /// Held by Dialog for the whole build-and-estimate step and only briefly by SetViewModel,
        /// so SetViewModel's null check cannot see a view model that Dialog has created but not yet
        /// filled with estimates.
        /// </summary>
        private readonly object estimationLock = new object();

        public PrintTimeEstimation(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService,
            IElementService elementService)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.elementService = elementService;
        }

        public void Initialize()
        {
            // Other dialogs are closed first. Dialog then runs on its own thread, so Initialize
            // returns without waiting for the estimates or the dialog.
            IoC.Get<IUIManager>().CloseAllDialogs();
            Thread thread = new Thread(Dialog);
            thread.Start();
        }

        private void Dialog()
        {
            lock (estimationLock)
            {
                // The window name PrintFile is the same key that SetViewModel uses to look the
                // dialog up.
                dialogProgressBoxViewModel = new DialogProgressBoxViewModel
                {
                    Title = printingLanguage.Printing,
                    CancelText = defaultLanguage.Cancel,
                    DialogWindowName = "PrintFile"
                };
                TimeGuess();
            }
            // Shown only after the lock is released, so every estimate is registered before the
            // dialog appears.
            IoC.Get<IUIManager>().ShowProgressDialogThreadSafe(dialogProgressBoxViewModel);
        }

        /// <summary>
        /// Every block follows one pattern: the stage method sets progressName, then an estimate is
        /// added under that name with the unit of work size and an iteration count derived from the
        /// model. Stages whose setting is off get no estimate.
        /// </summary>
        private void TimeGuess()
        {
            var hasTableOfContents = unitOfWork.PrintSettingsRepository.GetPrintTableOfContents();
            // Number of load combinations to print; it multiplies the per-element counts for the
            // elevation and bar graph stages.
            var numberLoadCombinations = loadCombinationService.GetAllCalculatedToPrint().Count();

            FileSpecification();
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size).SetIterations(1)
                .ReadingMessage(printingLanguage.FileSpecification);

            CompanyInformation();
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size).SetIterations(1)
                .ReadingMessage(printingLanguage.CompanyInformation);

            LoadCombinationInformation();
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size).SetIterations(1)
                .ReadingMessage(printingLanguage.LoadCombinationResume);

            // The cross-section stage is registered only when at least one section exists, with
            // one iteration per section.
            if (unitOfWork.SectionRepository.GetAll().Any())
            {
                CrossSections();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size)
                    .SetIterations(unitOfWork.SectionRepository.GetAll().Count())
                    .ReadingMessage(printingLanguage.CrossSectionsToDestination);
            }

            // TableOfContent is selected even when the setting is off. In that case progressName
            // is set but no estimate is added, and the next stage method overwrites the name.
            TableOfContent();
            if (hasTableOfContents)
            {
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size).SetIterations(1)
                    .ReadingMessage(printingLanguage.TableOfContentPrinting);
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintElevations())
            {
                // Counts planes whose normal has a Z magnitude of at most 1e-5, that is, planes
                // with a horizontal normal. A plane with normal (0,0,1) is skipped, and one with
                // normal (1,0,0) is counted.
                int numberOfPlanes = elementService.GetUniquePlanesToPrintWithPhysicalElements()
                    .Count(plane => !(Math.Abs(plane.NormalVector3D.Z) > Math.Pow(10, -5)));
                
                ElevationSummary();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size).SetIterations(numberOfPlanes)
                    .AddNoDefaultMessage();

                // The maximum-elevation estimate also needs its own setting to be on.
                ElevationMaximum();
                if (unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations())
                {
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size)
                        .SetIterations(numberOfPlanes).AddNoDefaultMessage();
                }

                ElevationLoadCombinations();
                // One iteration per plane and load combination: 4 planes and 3 combinations give
                // 12.
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size)
                    .SetIterations(numberOfPlanes * numberLoadCombinations).AddNoDefaultMessage();
            }

            // Read once and shared, so each enabled floor plan variant below gets one iteration
            // per storey.
            var storeyCount = unitOfWork.StoreyRepository.GetAll().Count();

            if (unitOfWork.PrintSettingsRepository.GetPrintFloorPlan())
            {
                FloorPlan();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size).SetIterations(storeyCount)
                    .AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanOneLoadCombinationPerPage())
            {
                FloorPlanOneLoadCombinationPerPage();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size).SetIterations(storeyCount)
                    .AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanAllLoadCombinationsInOne())
            {
                FloorPlanAllLoadCombinationsInOne();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size).SetIterations(storeyCount)
                    .AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanMaximumLoadCombinationType())
            {
                FloorPlanMaximumLoadCombinationType();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size).SetIterations(storeyCount)
                    .AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintColumns())
            {
                ColumnGraphs();
                // One iteration per column and load combination: 10 columns and 3 combinations
                // give 30.
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size)
                    .SetIterations(unitOfWork.BarRepository.GetAllColumns().Count() * numberLoadCombinations).AddNoDefaultMessage();

                // Max graphs are nested under the columns setting and count one iteration per
                // column, with no combination factor.
                if (unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin())
                {
                    MaxColumnGraphs();
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size).SetIterations(unitOfWork.BarRepository.GetAllColumns().Count())
                        .AddNoDefaultMessage();
                }
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintBeams())
            {
                BeamGraphs();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size)
                    .SetIterations(unitOfWork.BarRepository.GetAllBeams().Count() * numberLoadCombinations)
                    .AddNoDefaultMessage();
                // As with columns, max beam graphs need both settings and count one iteration per
                // beam.
                if (unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin())
                {
                    MaxBeamGraphs();
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size).SetIterations(unitOfWork.BarRepository.GetAllBeams().Count())
                        .AddNoDefaultMessage();
                }
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintFictitiousBars())
            {
                FictitiousBarGraphs();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size)
                    .SetIterations(unitOfWork.BarRepository.GetAllFictiousBars().Count() * numberLoadCombinations)
                    .AddNoDefaultMessage();
                // Max fictitious bar graphs likewise count one iteration per fictitious bar.
                if (unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin())
                {
                    MaxFictitiousBarGraphs();
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName).SetObjectSize(unitOfWork.Size).SetIterations(unitOfWork.BarRepository.GetAllFictiousBars().Count())
                        .AddNoDefaultMessage();
                }
            }
        }

        /// <summary>
        /// Stage methods start no timing. They only set the name that StartIteration and Finish
        /// pass on, and return this for chaining.
        /// </summary>
        public IProgressStartFinish FileSpecification()
        {
            progressName = "FileSpecification";
            return this;
        }

        public IProgressStartFinish LoadCombinationInformation()
        {
            progressName = "LoadCombinationInformation";
            return this;
        }

        public IProgressStartFinish CrossSections()
        {
            progressName = "CrossSections";
            return this;
        }

        public IProgressStartFinish CompanyInformation()
        {
            progressName = "CompanyInformation";
            return this;
        }

        public IProgressStartFinish TableOfContent()
        {
            progressName = "TableOfContent";
            return this;
        }

        public IProgressStartFinish ElevationSummary()
        {
            progressName = "ElevationSummary";
            return this;
        }

        public IProgressStartFinish ElevationMaximum()
        {
            progressName = "ElevationMaximum";
            return this;
        }

        public IProgressStartFinish ElevationLoadCombinations()
        {
            progressName = "ElevationLoadCombinations";
            return this;
        }

        public IProgressStartFinish FloorPlan()
        {
            progressName = "FloorPlan";
            return this;
        }

        public IProgressStartFinish FloorPlanAllLoadCombinationsInOne()
        {
            progressName = "FloorPlanAllLoadCombinationsInOne";
            return this;
        }

        public IProgressStartFinish FloorPlanOneLoadCombinationPerPage()
        {
            progressName = "FloorPlanOneLoadCombinationPerPage";
            return this;
        }

        public IProgressStartFinish FloorPlanMaximumLoadCombinationType()
        {
            progressName = "FloorPlanMaximumLoadCombinationType";
            return this;
        }

        public IProgressStartFinish BeamGraphs()
        {
            progressName = "BeamGraphs";
            return this;
        }

        public IProgressStartFinish MaxBeamGraphs()
        {
            progressName = "MaxBeamGraphs";
            return this;
        }

        public IProgressStartFinish ColumnGraphs()
        {
            progressName = "ColumnGraphs";
            return this;
        }

        public IProgressStartFinish MaxColumnGraphs()
        {
            progressName = "MaxColumnGraphs";
            return this;
        }

        public IProgressStartFinish FictitiousBarGraphs()
        {
            progressName = "FictitiousBarGraphs";
            return this;
        }

        public IProgressStartFinish MaxFictitiousBarGraphs()
        {
            progressName = "MaxFictitiousBarGraphs";
            return this;
        }

        /// <summary>
        /// Makes sure a view model exists before returning it, either by waiting on the lock or by
        /// polling as SetViewModel does.
        /// </summary>
        public DialogProgressBoxViewModel GetViewModel()
        {
            SetViewModel();
            return dialogProgressBoxViewModel;
        }

        public void StartIteration()
        {
            // The name is read before SetViewModel, which may wait while TimeGuess sets it.
            var name = progressName;
            SetViewModel();
            dialogProgressBoxViewModel.TimeEstimation.StartIteration(name);
        }

        /// <summary>
        /// Works like StartIteration but reports that the named stage has finished.
        /// </summary>
        public void Finish()
        {
            var name = progressName;
            SetViewModel();
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation(name);
        }

        private void SetViewModel()
        {
            // If Dialog is still inside its lock, this waits until the view model is built and
            // every estimate is registered.
            lock (estimationLock)
            {
                if (dialogProgressBoxViewModel != null) return;
            }
            // Otherwise the dialog view model is requested by window name, and requested again
            // until one is returned; the loop has no other exit.
            dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("PrintFile", 1000);
            while (dialogProgressBoxViewModel == null)
            {
                dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("PrintFile", 1000);
            }
        }
    }
}
