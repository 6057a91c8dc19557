/*
 * Last step of the estimate chain: sets a message for the start of each iteration, or no message,
 * and returns the estimation object.
 */
namespace Common.ViewModels.Dialogs.ProgressBox.Builders {
    public interface IProgressReadingMessage {

        #region | Interface |
        IProgressEstimation ReadingMessage(string messageOnIterationStart);
        IProgressEstimation AddNoDefaultMessage();
        #endregion

    }
}
