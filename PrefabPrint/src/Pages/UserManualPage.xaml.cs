/*
 * Code-behind for the user manual page; its view model is handed in by the caller rather than
 * resolved from the container.
 */
using System.Windows.Controls;
using PrefabPrint.ViewModels.UserManual;

namespace PrefabPrint.Pages
{
    /// <summary>
    /// Interaction logic for UserManualPage.xaml
    /// </summary>
    public partial class UserManualPage : UserControl
    {
        public UserManualPage(UserManualViewModel userManualViewModel)
        {
            InitializeComponent();
            DataContext = userManualViewModel;
        }
    }
}
