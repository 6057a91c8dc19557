/*
 * Converts the implementing geometry to a Plane value.
 */
using Common.Geometry;

namespace Common.Interfaces.Geometry.Dimensions3D {
    public interface IPlaneExtension {

        #region | Interface |

        Plane GetPlane();

        #endregion

    }
}
