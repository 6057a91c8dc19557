/*
 * Like IGetIntersectionPoint, but the result type is unconstrained and there is no IsIntersecting.
 */
namespace Common.Interfaces.Geometry.Intersection {
    public interface IGetLineIntersection<out TType> {

        #region | Interface |

        TType GetIntersection();

        #endregion

    }
}
