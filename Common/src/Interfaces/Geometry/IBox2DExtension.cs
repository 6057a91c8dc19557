/*
 * Returns a BoundingBox2D; both 2D intersection interfaces inherit this method.
 */
using Common.Geometry;

namespace Common.Interfaces.Geometry {
    public interface IBox2DExtension {

        #region | Interface |

        BoundingBox2D GetBoundingBox2D();

        #endregion

    }
}
