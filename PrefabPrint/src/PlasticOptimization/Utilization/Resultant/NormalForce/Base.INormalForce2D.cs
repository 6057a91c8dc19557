/*
 * Declares a contract that returns separate tension and compression values as doubles.
 */
namespace PrefabPrint.PlasticOptimization.Utilization.Resultant.NormalForce {
    public interface INormalForce2D {
        double GetTension();
        double GetCompression();
    }
}
