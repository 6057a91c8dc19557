/*
 * Third step of the estimate chain: sets the iteration count, then asks for the reading message.
 */
namespace Common.ViewModels.Dialogs.ProgressBox.Builders {
    public interface IProgressIterationsBuilder {

        #region | Interface |

        IProgressReadingMessage SetIterations(int iterations);

        #endregion

    }
}
