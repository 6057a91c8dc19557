/*
 * Runs the plastic optimization when the user starts it. On the calling thread it first checks
 * that FEM results exist. If there are none, it writes a no-results message to a progress dialog
 * instead. It returns without a message when the redistribution type is FEMDesign. Otherwise it
 * starts a progress estimate and hands the work to a new background thread. That thread clears
 * earlier result repositories, flags every load combination as solved, runs the model optimizer,
 * reports flagged combinations that are not in equilibrium, and then finishes the progress
 * display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.Language.PlasticOptimization;
using Domain.UnitOfWork;
using PrefabPrint.PlasticOptimization.Dialog;
using PrefabPrint.PlasticOptimization.OptimizationModes;
using log4net;
using Common.Language.Mechanics;
using Domain.Services.LoadCombinations;

namespace PrefabPrint.PlasticOptimization
{
    public class OptimizationPlastic
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IOptimizeModel optimizeModel;
        private readonly IPlasticDialogOptimizationProgress plasticDialogOptimizationProgress;
        private readonly ILoadCombinationManager loadCombinationManager;
        /// <summary>
        /// Holds the worker started by Optimize; a later call overwrites the reference with a new
        /// thread and does not wait for the earlier one.
        /// </summary>
        private Thread optimizationThread;
        private readonly PlasticOptimizationLanguage plasticOptimizationLanguage = new PlasticOptimizationLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public OptimizationPlastic(IUnitOfWork unitOfWork, IOptimizeModel optimizeModel,
            IPlasticDialogOptimizationProgress plasticDialogOptimizationProgress, ILoadCombinationManager loadCombinationManager)
        {
            this.unitOfWork = unitOfWork;
            this.optimizeModel = optimizeModel;
            this.plasticDialogOptimizationProgress = plasticDialogOptimizationProgress;
            this.loadCombinationManager = loadCombinationManager;
        }

        public void Optimize()
        {
            // With no FEM results there is nothing to optimize, so the user gets an explanation in
            // the progress dialog instead of a run.
            if (unitOfWork.FEMResultRepository.GetAll().Any() == false)
            {
                AddMessage();
                return;
            }

            // Redistribution type FEMDesign means the user opted out; the method returns silently with
            // no message.
            if (unitOfWork.OtherProjectInformationRepository.GetRedistributionType() ==
                Domain.DataTransferObject.Enums.RedistributionTypeEnum.FEMDesign)
            {
                return;
            }

            // The estimate is started on the calling thread before the worker exists; the worker
            // closes it with FinishProgress as its last step.
            plasticDialogOptimizationProgress.AddProgressEstimation();

            // The work runs off the calling thread so Optimize returns at once; anything the
            // worker shows must therefore go through the thread-safe UI call.
            optimizationThread = new Thread(Optimization);
            optimizationThread.Start();
        }

        private void Optimization()
        {
            // Results from an earlier run are removed first so they cannot mix with the results
            // this run produces.
            unitOfWork.DimensionResultRepository.RemoveAll();
            unitOfWork.BarResultRepository.RemoveAll();
            unitOfWork.PointSupportResultRepository.RemoveAll();
            unitOfWork.BarShellResultRepository.RemoveAll();

            // Every flag is reset to true before the optimizer runs, so the equilibrium check sees
            // only the flags the optimizer leaves set.
            SetSolutionToFound();

            optimizeModel.Optimize();

            CheckEquilibrium();

            plasticDialogOptimizationProgress.FinishProgress();
        }

        private void CheckEquilibrium()
        {
            // Only combinations calculated in FEM-Design are checked, and the loop below narrows
            // them further to those still flagged as solved.
            var loadCombinations = unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().ToList();

            var errorMessage = new StringBuilder();
            var checkEquilibrium = loadCombinationManager.IsLoadCombinationsInEquilibrium();

            foreach (var loadCombination in loadCombinations.Where(x => x.IsPlasticSolutionFound))
            {
                if (checkEquilibrium[loadCombination.Guid]) continue;
                // Each failing combination adds one line, built from the LoadCombination label,
                // the combination name in quotes, and the NotInEquilibrium text followed by "!".
                errorMessage.AppendLine(mechanicsLanguage.LoadCombination + " \"" + loadCombination.Name + "\" " + plasticOptimizationLanguage.NotInEquilibrium + "!");
            }

            // When no combination failed, the builder is empty and no dialog is shown.
            if (0 >= errorMessage.Length) return;

            var messageViewModel = new MessageLogBoxDialogViewModel{Icon = Common.Enum.InformationTypeEnum.Error};
            messageViewModel.MessageStringBuilder.Append(
                errorMessage.ToString());

            IoC.UI.ShowMessageLogThreadSafe(messageViewModel);
        }

        private void SetSolutionToFound()
        {
            foreach (var loadCombination in unitOfWork.LoadCombinationRepository.GetAll())
            {
                loadCombination.IsPlasticSolutionFound = true;
            }
        }

        private void AddMessage()
        {
            // Repeats the request until the UI returns a dialog view model for the "ImportFile"
            // key.
            var dialogProgress = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
            while (dialogProgress == null)
            {
                dialogProgress = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
            }

            dialogProgress.MessageStringBuilder.AppendLine().AppendLine().AppendLine(plasticOptimizationLanguage.NoResults);

            // Collects slab geometries, panel geometries with their internal panels, and
            // fictitious shell geometries so they can be tested for edge connections.
            var geometries = unitOfWork.SlabRepository.GetAll().Select(x => x.Geometry).ToList();

            foreach (var panel in unitOfWork.PanelRepository.GetAll())
            {
                geometries.Add(panel.Geometry);
                geometries.AddRange(panel.InternalPanels);
            }

            geometries.AddRange(unitOfWork.FictitiousShellRepository.GetAll().Select(x => x.Geometry));

            // The edge-connection hint is added only when none of the collected geometries has an
            // edge connection, which includes the case where nothing was collected.
            if (geometries.Any(geometry => geometry.HasEdgeConnection()) == false)
            {
                dialogProgress.MessageStringBuilder.AppendLine(plasticOptimizationLanguage.MissingEdgeConnectionsError);
            }

            // Ending all estimations and relabelling the button to OK turns the progress dialog
            // into a plain message the user closes.
            dialogProgress.TimeEstimation.FinishAllEstimations();
            dialogProgress.CancelText = "OK";
        }
    }
}
