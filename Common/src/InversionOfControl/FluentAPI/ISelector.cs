/*
 * Fluent step whose Select call returns a result of TResultType.
 */
namespace Common.InversionOfControl.FluentAPI {
    public interface ISelector<out TResultType> : IFluentInterface {

        #region | Interface |

        TResultType Select();

        #endregion

    }
}
