/*
 * Converts the implementer to a LineSegment3D. It also inherits Get3DLine and Get3DDirection
 * through ILine3DExtensions.
 */
using Common.Geometry;

namespace Common.Interfaces.Geometry.Dimensions3D {
    public interface ILineSegment3DExtension : ILine3DExtensions, IDirection3D {

        #region | Interface |

        LineSegment3D Get3DLineSegment();

        #endregion

    }
}
