/*
 * Fluent step whose SelectAll call returns the next step, T.
 */
namespace Common.InversionOfControl.FluentAPI {
    public interface ISelectAll<out T> : IFluentInterface {

        #region | Interface |

        T SelectAll();

        #endregion

    }
}
