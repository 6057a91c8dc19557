/*
 * Start and end points of type T that are read and set separately. T is invariant because it is
 * both returned and accepted.
 */
using Common.Geometry;

namespace Common.Interfaces {
    public interface IVector<T> where T : Point2D {

        #region | Interface |

        T GetStartPoint();
        T GetEndPoint();
        void SetStartPoint(T startPoint);
        void SetEndPoint(T endPoint);

        #endregion

    }
}
