/*
 * Returns a direction typed as Point2D or a subtype; covariant in T.
 */
using Common.Geometry;

namespace Common.Interfaces.Geometry {

    public interface IDirection<out T> where T : Point2D {

        #region | Interface |

        T GetDirection();

        #endregion

    }

}
