/*
 * Returns a BoundingBox3D for the implementing three-dimensional geometry.
 */
using Common.Geometry;

namespace Common.Interfaces.Geometry.Dimensions3D {
    public interface IBox3DExtension {

        #region | Interface |

        BoundingBox3D GetBoundingBox3D();

        #endregion

    }
}
