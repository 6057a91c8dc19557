using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.ViewModels;
using Common.DataModels;

namespace Common.Implementations
{
    /// <summary>
    /// All navigation goes through the ApplicationViewModel that IoC resolves.
    /// </summary>
    public sealed class GoToPage: IGoToPage
    {
        /// <summary>
        /// Method for updating page
        /// </summary>
        public void RefreshPage()
        {
            // Passes the current page back in with true, unlike the other methods, which pass
            // false.
            IoC.Get<ApplicationViewModel>().GoToPage(IoC.Get<ApplicationViewModel>().CurrentPage, true);
        }

        /// <summary>
        /// Method for going to the settings page.
        /// </summary>
        public void GoToSettingsPage()
        {
            IoC.Get<ApplicationViewModel>().GoToPage(ApplicationPage.SettingsPage, false);
        }

        /// <summary>
        /// Method for going to the about page.
        /// </summary>
        public void GoToAboutPage()
        {
            IoC.Get<ApplicationViewModel>().GoToPage(ApplicationPage.AboutPage, false);
        }

        /// <summary>
        /// Method for going to the user manual page.
        /// </summary>
        public void GoToUserManualPage()
        {
            IoC.Get<ApplicationViewModel>().GoToPage(ApplicationPage.UserManual, false);
        }
       
    }
}
