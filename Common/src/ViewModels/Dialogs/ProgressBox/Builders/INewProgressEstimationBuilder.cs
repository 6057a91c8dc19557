/*
 * First step of the estimate chain: starts a new time estimate under a string identifier, then
 * asks for the object size.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.ViewModels.Dialogs.ProgressBox.Builders {
    public interface INewProgressEstimationBuilder {

        #region | Interface |

        IProgressObjectSizeBuilder AddNewTimeEstimates(string identifier);

        #endregion

    }
}
