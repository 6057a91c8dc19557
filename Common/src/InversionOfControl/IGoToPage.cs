/*
 * Navigation commands that refresh the current page or open the settings, about or user manual
 * pages.
 */
namespace Common.InversionOfControl {
    public interface IGoToPage {

        #region | Interface |

        void RefreshPage();
        void GoToSettingsPage();
        void GoToAboutPage();
        void GoToUserManualPage();

        #endregion

    }
}
