/*
 * Converts the implementer to a LineSegment2D, inheriting GetLine and GetDirection through
 * ILine2DExtensions.
 */
using Common.Geometry;

namespace Common.Interfaces.Geometry {
    public interface ILineSegment2DExtension : ILine2DExtensions, IDirection<Point2D> {

        #region | Interface |

        LineSegment2D GetLineSegment();

        #endregion

    }
}
