/*
 * Shows the progress of converting FEM results and then reports the resulting utilizations. The
 * constructor either takes over a progress view model returned under the name "ImportFile" or,
 * when null comes back, opens a new dialog; in both cases a BackgroundWorker polls the dialog once
 * a second. The caller registers the import thread with SetImportThread and logs each stage
 * through Message, ConvertingFEMResults or ShowError. It ends with FinishedReadingMessage or
 * Close; both clear isLoading, which stops the polling loop. If the user closes the dialog while
 * loading is still running, the loop aborts the import thread and removes all dimension results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Services;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.Language.ImportStruXML;
using Domain.Language.PlasticOptimization;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Bar.Anchorage;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Math = System.Math;

namespace PrefabPrint.Dialogs.PREFABResult
{
    public class DialogImportPREFABResults
    {
        private readonly Domain.UnitOfWork.IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager;
        private readonly IElementService elementService;
        private readonly IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager;
        private readonly DialogProgressBoxViewModel dialogProgressBoxViewModel;
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ImportStruXMLLanguage importStruXMLLanguage = new ImportStruXMLLanguage();
        private readonly PlasticOptimizationLanguage plasticOptimizationLanguage = new PlasticOptimizationLanguage();
        /// <summary>
        /// Polled by LoadingProgress. It stays true until FinishedReadingMessage or Close sets it
        /// false, which ends the polling loop.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Stopwatch reading, in milliseconds, at the start of the current stage; Message subtracts
        /// it to get the previous stage's duration.
        /// </summary>
        private long lastTime;
        private readonly Stopwatch watch;
        private Thread importThread;
        private BackgroundWorker backgroundWorker;
        private const string TimeFormat = "hh':'mm':'ss";

        public DialogImportPREFABResults(Domain.UnitOfWork.IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager, IElementService elementService, IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.designEdgeConnectionCapacityUtilizationManager = designEdgeConnectionCapacityUtilizationManager;
            this.elementService = elementService;
            this.anchorageCapacityUtilizationManager = anchorageCapacityUtilizationManager;
            // Asks for a progress view model under "ImportFile", the DialogWindowName that
            // DialogImportStruXML gives its dialog. A null result sends construction down the
            // branch that builds a new dialog.
            this.dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
            if (this.dialogProgressBoxViewModel == null)
            {
                this.dialogProgressBoxViewModel = new DialogProgressBoxViewModel
                {
                    Title = importStruXMLLanguage.ConvertingFEMResultsTitle,
                    CancelText = defaultLanguage.Cancel,
                };
            
                // NewDialog starts the polling worker and then shows the dialog on this extra
                // thread, so the constructor does not wait for the dialog.
                Thread thread = new Thread(NewDialog);
                thread.Start();
            }
            else
            {
                // When the dialog is reused, the title is appended as a new section after a blank
                // line, and only the polling worker is started.
                dialogProgressBoxViewModel.MessageStringBuilder.AppendLine().AppendLine().AppendLine(importStruXMLLanguage.ConvertingFEMResultsTitle);
                Thread thread = new Thread(SetupBackGroundWorker);
                thread.Start();
            }

            // Started after the dialog threads, so all times are measured from the end of
            // construction.
            watch = Stopwatch.StartNew();
        }

        /// <summary>
        /// Must be set for the close handling in LoadingProgress to do its work. If it is null,
        /// Abort throws, the catch swallows the exception, and RemoveAll is never reached.
        /// </summary>
        public void SetImportThread(Thread thread)
        {
            this.importThread = thread;
        }

        private void NewDialog()
        {
            SetupBackGroundWorker();
            IoC.Get<IUIManager>().ShowProgressDialogThreadSafe(dialogProgressBoxViewModel);
        }

        public void ConvertingFEMResults()
        {
            dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(importStruXMLLanguage.SimplifyingFEMResults);
            // Resets the stage start, so the next Message call measures from this point.
            lastTime = watch.ElapsedMilliseconds;
        }


        /// <summary>
        /// Each call ends the previous line with that stage's duration and starts a new "Reading
        /// ..." line. Example: lastTime is 2000 ms and the watch reads 7000 ms; a call with "B"
        /// appends " 00:00:05", a line break and "Reading B".
        /// </summary>
        public void Message(string readingThing)
        {
            // The first message into an empty log gets no duration. This branch returns before
            // lastTime is updated, so the next duration is measured from the earlier lastTime (0
            // unless ConvertingFEMResults or ShowError set it).
            if (string.IsNullOrEmpty(dialogProgressBoxViewModel.MessageStringBuilder.Text))
            {
                dialogProgressBoxViewModel.MessageStringBuilder.Append(defaultLanguage.Reading.UppercaseFirst() + " " + readingThing);
                return;
            }
            else
            {
                TimeSpan timeSpan = TimeSpan.FromMilliseconds(watch.ElapsedMilliseconds - lastTime);
                dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(" " + timeSpan.ToString(TimeFormat)).Append(defaultLanguage.Reading.UppercaseFirst() + " " + readingThing);
            }

            lastTime = watch.ElapsedMilliseconds;
        }

        public void ShowError(string title, StringBuilder message)
        {
            dialogProgressBoxViewModel.MessageStringBuilder.AppendLine().Append(title).AppendLine().AppendLine(message);

            // After an error, the next Message duration counts from this point rather than from
            // the start of the stage before it.
            lastTime = watch.ElapsedMilliseconds;
        }

        /// <summary>
        /// Stops polling and timing, then appends one utilization line per load combination
        /// calculated in FEM-Design, followed by the total time. Finally it sets progress to 100,
        /// relabels the button Ok and finishes all time estimates.
        /// </summary>
        public void FinishedReadingMessage()
        {
            // Cleared first, so the polling worker exits on its next check.
            isLoading = false;
            watch.Stop();

            // Only vertical planes that contain physical elements are passed on for the anchorage
            // check.
            List<Plane> planes = elementService.GetUniquePlanesWithPhysicalElements().Where(plane => plane.IsVerticalPlane()).ToList();

            foreach (ILoadCombination loadCombination in unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign())
            {
                // This check is the same for every combination: if there is no FEM result at all,
                // each combination gets an "Error" line instead of a percentage.
                if (unitOfWork.FEMResultRepository.GetAll().Any())
                {
                    dialogProgressBoxViewModel.MessageStringBuilder.AppendLine($"{loadCombination.Name} {plasticOptimizationLanguage.Utilization} {GetMaximumUtilizationInLoadCombinationPercent(loadCombination.Guid, planes).Round(0)} %");
                }
                else
                {
                    dialogProgressBoxViewModel.MessageStringBuilder.AppendLine("Error");
                }
            }

            TimeSpan timeSpan = TimeSpan.FromMilliseconds(watch.ElapsedMilliseconds);
            string time = timeSpan.ToString(TimeFormat);

            dialogProgressBoxViewModel.MessageStringBuilder.AppendLine().AppendLine($"{importStruXMLLanguage.TotalCalculationTime}: {time}");

            dialogProgressBoxViewModel.ProgressValue = 100;
            dialogProgressBoxViewModel.CancelText = defaultLanguage.Ok;
            dialogProgressBoxViewModel.TimeEstimation.FinishAllEstimations();
            
            
            // Blocks the calling thread for one second before returning.
            Thread.Sleep(1000);

        }

        public void Close()
        {
            // LoadingProgress tests isLoading before CloseWindow, and this flag is cleared before
            // the view model closes. Any later poll therefore takes the plain exit, not the abort
            // branch.
            this.isLoading = false;
            this.dialogProgressBoxViewModel.Close();
        }

        private void SetupBackGroundWorker()
        {
            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.DoWork += this.LoadingProgress;
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread and checks once a second. The order of the two tests matters:
        /// a finished import must not be treated as the user closing the dialog.
        /// </summary>
        private void LoadingProgress(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                if (this.isLoading == false)
                {
                    e.Cancel = true;
                    break;
                }
                else if (this.dialogProgressBoxViewModel.CloseWindow)
                {
                    // The user closed the dialog while loading was still running. The import
                    // thread is stopped and all dimension results are discarded; an exception in
                    // either step is swallowed, and the loop still ends.
                    e.Cancel = true;
                    try
                    {
                        importThread.Abort();
                        unitOfWork.DimensionResultRepository.RemoveAll();
                    }
                    catch
                    {
                        // ignored
                    }

                    break;
                }

                // Each pass pushes the log text to the dialog through Update and reports progress
                // with the value 0.
                Thread.Sleep(1000);
                this.dialogProgressBoxViewModel.MessageStringBuilder.Update();
                (sender as BackgroundWorker)?.ReportProgress(0);
            }
        }

        /// <summary>
        /// Returns, as a percentage, the larger of two values: the edge-connection maximum, and the
        /// largest tension or compression anchorage utilization over all given planes. Example:
        /// anchorages peak at 0.82 and edge connections at 0.65, which gives 82. With no planes,
        /// the anchorage side stays 0 and the edge value alone counts.
        /// </summary>
        private double GetMaximumUtilizationInLoadCombinationPercent(Guid loadCombinationGuid, IEnumerable<Plane> planes)
        {
            double maximumAnchorage = 0;

            foreach (Plane plane in planes)
            {
                // The shared selector is cleared for each plane so selections don't pile up. After
                // the loop it is left set to the last plane.
                buildingSelector.Clear().Location.Set.Plane(plane).SetLocation(true);
                List<IAnchorage> anchorages = buildingSelector.Bars().GetRebarAnchorage().ToList();
                double maximumTensileUtilization = this.anchorageCapacityUtilizationManager.MaximumTensionUtilizationInLoadCombination(anchorages, loadCombinationGuid);
                double maximumCompressionUtilization = this.anchorageCapacityUtilizationManager.MaximumCompressionUtilizationInLoadCombination(anchorages, loadCombinationGuid);
                maximumAnchorage = Math.Max(maximumAnchorage, maximumTensileUtilization);
                maximumAnchorage = Math.Max(maximumAnchorage, maximumCompressionUtilization);
            }

            return Math.Max(designEdgeConnectionCapacityUtilizationManager.GetMaximumUtilization(loadCombinationGuid), maximumAnchorage) * 100;
        }
    }
}
