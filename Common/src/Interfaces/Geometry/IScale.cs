/*
 * Scales by one scalar factor and returns the scaled result as T.
 */
namespace Common.Interfaces.Geometry {

    public interface IScale<out T> {

        #region | Interface |

        T Scale(double scaleValue);

        #endregion

    }

}
