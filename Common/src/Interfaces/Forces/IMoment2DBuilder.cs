/*
 * Fluent step that sets a plane moment as one scalar double and returns TReturn.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Interfaces.Forces {
    public interface IMoment2DBuilder<out TReturn> : IFluentInterface {

        #region | Interface |

        TReturn SetMoment(double moment);

        #endregion

    }
}
