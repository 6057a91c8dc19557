/*
 * Drives the progress dialog for a storey-by-storey plastic optimization. AddProgressEstimation
 * reuses the dialog registered as "ImportFile" or opens a new one on its own thread, makes cancel
 * clear all dimension results, and sets up a storey-mode estimate plus a setup estimate that
 * starts at once. StartIteration ends setup and starts the storey-mode estimate; FinishProgress
 * ends it, relabels the cancel button as OK and closes all estimates, so calls follow that order
 * and each later call fetches the dialog again by name.
 */
using System.Linq;
using System.Threading;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Services;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.Language.PlasticOptimization;
using Domain.UnitOfWork;

namespace PrefabPrint.PlasticOptimization.Dialog
{
    public class PlasticDialogStoreyMode : IPlasticDialogOptimizationProgress
    {
        public PlasticDialogStoreyMode(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public void AddProgressEstimation()
        {
            DialogProgressBoxViewModel viewModel = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
            if (viewModel == null)
            {
                viewModel = new DialogProgressBoxViewModel
                {
                    Title = plasticOptimizationLanguage.DialogTitle,
                    MessageTime = plasticOptimizationLanguage.MessageTime,
                    CancelText = defaultLanguage.Cancel,
                    DialogWindowName = "ImportFile"
                };
                // Showing the dialog from a separate thread through the thread-safe call lets this
                // method keep configuring viewModel without blocking.
                var thread = new Thread(() => {
                    IoC.Get<IUIManager>().ShowProgressDialogThreadSafe(viewModel);
                });
                thread.Start();
            }

            viewModel.MessageStringBuilder.AppendLine().AppendLine(plasticOptimizationLanguage.StartingPlasticCalculation);
            viewModel.AddMethodToCallOnCancel(ClearResults);
            // Iterations are storeys times calculated load combinations, e.g. 3 storeys and 4
            // combinations give 12.
            viewModel.TimeEstimation.AddNewTimeEstimates("StoreyMode")
                .SetObjectSize(unitOfWork.Size)
                .SetIterations(this.unitOfWork.StoreyRepository.GetAll().Count() * this.unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Count())
                .AddNoDefaultMessage();

            // Setup has one iteration and starts immediately with the connecting-elements message,
            // before StartIteration ends it.
            viewModel.TimeEstimation.AddNewTimeEstimates("SetupPlasticElements")
                .SetObjectSize(unitOfWork.Size)
                .SetIterations(1)
                .ReadingMessage(plasticOptimizationLanguage.ConnectingElements)
                .StartIteration("SetupPlasticElements");
        }

        public void StartIteration()
        {
            var progressViewModel = GetViewModel();
            progressViewModel.TimeEstimation.FinishTimeEstimation("SetupPlasticElements");
            progressViewModel.TimeEstimation.StartIteration("StoreyMode");
        }

        public void FinishProgress()
        {
            var dialogProgressBoxViewModel = GetViewModel();
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("StoreyMode");
            dialogProgressBoxViewModel.CancelText = this.defaultLanguage.Ok.ToUpperInvariant();
            dialogProgressBoxViewModel.TimeEstimation.FinishAllEstimations();
        }

        /// <summary>
        /// Runs on cancel and removes every dimension result; true reports the handler as done.
        /// </summary>
        private bool ClearResults()
        {
            this.unitOfWork.DimensionResultRepository.RemoveAll();
            return true;
        }

        /// <summary>
        /// StartIteration and FinishProgress use the returned dialog without a null check, so the
        /// "ImportFile" dialog must still be registered.
        /// </summary>
        private static DialogProgressBoxViewModel GetViewModel()
        {
            return IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
        }
        private readonly IUnitOfWork unitOfWork;
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly PlasticOptimizationLanguage plasticOptimizationLanguage = new PlasticOptimizationLanguage();
    }
}
