/*
 * Contract for a 3D edge force: tension and compression for each of the Y and Z axes, a shear
 * value, four boolean state queries and a friction coefficient.
 */
namespace PrefabPrint.PlasticOptimization.Utilization {
    public interface IEdgeForce3D {

        double GetYTension();
        double GetYCompression();
        double GetZTension();
        double GetZCompression();
        double GetShear();

        bool IsDetachedTensionY();
        bool IsDetachedTensionZ();

        bool IsPureShear();

        bool IsFree();

        double GetFrictionCoefficient();
    }
}
