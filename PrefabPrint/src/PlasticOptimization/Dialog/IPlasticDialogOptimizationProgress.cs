/*
 * Progress hooks: add an estimate, start an iteration, finish.
 */
namespace PrefabPrint.PlasticOptimization.Dialog
{
    public interface IPlasticDialogOptimizationProgress
    {
        void AddProgressEstimation();

        void StartIteration();

        void FinishProgress();
    }
}
