/*
 * Returns the intersection point typed as Point2D or a subtype. IsIntersecting comes from
 * IIsIntersecting.
 */
using Common.Geometry;

namespace Common.Interfaces.Geometry.Intersection {
    public interface IGetIntersectionPoint<out TType> : IIsIntersecting where TType : Point2D {

        #region | Interface |

        TType GetIntersection();

        #endregion

    }
}
