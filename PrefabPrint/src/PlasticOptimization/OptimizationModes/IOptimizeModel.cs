/*
 * Single entry point that runs one optimization mode.
 */
namespace PrefabPrint.PlasticOptimization.OptimizationModes
{
    public interface IOptimizeModel
    {
        void Optimize();
    }
}
