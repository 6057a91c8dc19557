/*
 * Rounds to a default precision or to a given number of decimals, returning T.
 */
namespace Common.Interfaces.Math {

    public interface IRound<out T> {

        #region | Interface |

        T Round();

        T Round(int decimalTolerance);

        #endregion

    }

}
