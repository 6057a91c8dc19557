/*
 * Binds the visibility of a save-settings icon and the command it runs; both can be set.
 */
using System.Windows.Input;

namespace Common.Interfaces.Styles {
    public interface ISaveSettings {

        #region | Interface |

        bool IsSaveSettingsIconVisible { get; set; }
        ICommand SaveSettingsCommand { get; set; }

        #endregion

    }
}
