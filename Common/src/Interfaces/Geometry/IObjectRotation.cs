/*
 * Rotates the implementer by a Quaternion and returns the rotated result as T.
 */
using Common.Geometry;

namespace Common.Interfaces.Geometry {

    public interface IObjectRotation<out T> {

        #region | Interface |

        T Rotate(Quaternion quaternion);

        #endregion

    }

}
