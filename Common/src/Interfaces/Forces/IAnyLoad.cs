/*
 * Reports as one bool whether the implementer carries any load.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Interfaces.Forces {
    public interface IAnyLoad : IFluentInterface {

        #region | Interface |

        bool AnyLoad();

        #endregion

    }
}
