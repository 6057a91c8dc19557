/*
 * Gives the distance to a point; contravariance lets an IDistance of Point2D serve derived point
 * types.
 */
using Common.Geometry;

namespace Common.Interfaces.Geometry {

    public interface IDistance<in T> where T : Point2D {

        #region | Interface |

        double DistanceToPoint(T point);

        #endregion

    }

}
