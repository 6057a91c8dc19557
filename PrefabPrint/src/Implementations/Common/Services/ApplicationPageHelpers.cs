using System.Windows.Controls;
using Common.DataModels;
using Common.Implementations;
using Common.InversionOfControl.Base;
using Domain.DataModels;
using PrefabPrint.Pages;
using PrefabPrint.ViewModels.UserManual;

namespace PrefabPrint.Implementations.Common.Services
{
    /// <summary>
    /// Gives the page control that MainWindow shows for the page the ApplicationViewModel selects.
    /// </summary>
    public class ApplicationPageHelpers : IApplicationPageHelpers
    {
        /// <summary>
        /// A new control on each call; pages are told apart by their value. A page this program has
        /// no control for gives null.
        /// </summary>
        public UserControl ToBasePage(ApplicationPage page)
        {
            if (page.Value == OtherApplicationPage.ProjectInformationPage.Value)
                return new ProjectInformationPage();
            if (page.Value == OtherApplicationPage.Viewer3DPage.Value)
                return new EyeshotPage();
            if (page.Value == OtherApplicationPage.ExportPage.Value)
                return new ExportPage();
            if (page.Value == OtherApplicationPage.PrintPage.Value)
                return new PrintPage();
            if (page.Value == ApplicationPage.UserManual.Value)
                return new UserManualPage(IoC.Get<UserManualViewModel>());
            if (page.Value == ApplicationPage.SettingsPage.Value)
                return new SettingsPage();
            return null;
        }
    }
}
