/*
 * Returns the implementer's direction as a Point3D vector.
 */
using Common.Geometry;

namespace Common.Interfaces.Geometry.Dimensions3D {
    public interface IDirection3D {

        #region | Interface |

        Point3D Get3DDirection();

        #endregion

    }
}
