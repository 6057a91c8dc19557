/*
 * Gives the moment about a given Point3D as a Point3D vector.
 */
using Common.Geometry;

namespace Common.Interfaces.Forces {
    public interface IMoment3D {

        #region | Interface |

        Point3D GetMomentAroundPoint(Point3D momentAround);

        #endregion

    }
}
