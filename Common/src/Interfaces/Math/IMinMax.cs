/*
 * Gives the maximum, the minimum and the largest absolute value; covariant in the value type.
 */
namespace Common.Interfaces.Math {

    public interface IMinMax<out TValue> {

        #region | Interface |

        TValue GetMaximum();

        TValue GetMinimum();

        TValue GetAbsoluteMaximum();

        #endregion

    }

}
