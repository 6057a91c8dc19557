/*
 * Tracks estimates by the identifier they were created with. You can start iterations, finish one
 * estimate or all of them, and read an estimate as a TimeSpan or a formatted string.
 */
using System;

namespace Common.ViewModels.Dialogs.ProgressBox.Builders {
    public interface IProgressEstimation : INewProgressEstimationBuilder {

        #region | Interface |

        void FinishAllEstimations();

        void StartIteration(string identifier);

        void FinishTimeEstimation(string identifier);

        string GetTimeFormatString(string identifier);

        TimeSpan GetTimeEstimate(string identifier);

        #endregion

    }
}
