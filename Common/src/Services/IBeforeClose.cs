/*
 * Receives CancelEventArgs, whose Cancel flag lets the hook ask for the close to stop.
 */
using System.ComponentModel;

namespace Common.Services {

    public interface IBeforeClose {

        #region | Interface |

        void DoThisBeforeClose(CancelEventArgs e);

        #endregion

    }

}
