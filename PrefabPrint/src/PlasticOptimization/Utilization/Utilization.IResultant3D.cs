/*
 * Contract that returns one resultant, typed as a Point3D, through GetGlobalResultant.
 */
using Common.Geometry;

namespace PrefabPrint.PlasticOptimization.Utilization {
    public interface IResultant3D {

        Point3D GetGlobalResultant();
    }
}
