/*
 * Shows the settings page and binds it to the SettingsViewModel taken from the IoC container,
 * which the kernel setup registers as a single shared instance.
 */
using Common.InversionOfControl.Base;
using Common.ViewModels.Pages;
using System.Windows.Controls;

namespace PrefabPrint.Pages
{
    /// <summary>
    /// Interaction logic for SettingsPage.xaml
    /// </summary>
    public partial class SettingsPage : UserControl
    {
        public SettingsPage()
        {
            InitializeComponent();
            DataContext = IoC.Get<SettingsViewModel>();
        }
    }
}
