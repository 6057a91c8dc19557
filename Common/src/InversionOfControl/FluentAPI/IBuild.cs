/*
 * Final fluent step, which returns the built object of type T.
 */
namespace Common.InversionOfControl.FluentAPI {
    public interface IBuild<out T> : IFluentInterface {

        #region | Interface |

        T Build();

        #endregion

    }
}
