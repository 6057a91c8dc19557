/*
 * Adds or subtracts a point and returns T. TPoint is constrained to Point2D or a type derived from
 * it.
 */
using Common.Geometry;

namespace Common.Interfaces.Geometry.Dimensions3D {

    public interface IAddSubtractPoint<out T, in TPoint> where TPoint : Point2D {

        #region | Interface |

        T Add(TPoint pointToAdd);

        T Subtract(TPoint pointToSubtract);

        #endregion

    }

}
