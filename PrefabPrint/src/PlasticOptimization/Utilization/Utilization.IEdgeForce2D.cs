/*
 * Adds a shear getter on top of the inherited tension and compression getters.
 */
namespace PrefabPrint.PlasticOptimization.Utilization {
    public interface IEdgeForce2D : Resultant.NormalForce.INormalForce2D {
        double GetShear();
    }
}
