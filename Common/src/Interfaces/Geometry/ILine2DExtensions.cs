/*
 * Converts the implementer to a Line2D and exposes its Point2D direction.
 */
using Common.Geometry;

namespace Common.Interfaces.Geometry {
    public interface ILine2DExtensions : IDirection<Point2D> {

        #region | Interface |

        Line2D GetLine();

        #endregion

    }
}
