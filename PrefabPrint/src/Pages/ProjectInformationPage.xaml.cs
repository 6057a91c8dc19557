/*
 * Code-behind for the project information page, whose data context is the
 * ProjectInformationViewModel taken from the IoC container after loading the XAML.
 */
using Common.InversionOfControl.Base;
using PrefabPrint.ViewModels.Pages;
using System.Windows.Controls;

namespace PrefabPrint.Pages
{
    /// <summary>
    /// Interaction logic for ProjectInformationPage.xaml
    /// </summary>
    public partial class ProjectInformationPage : UserControl
    {
        public ProjectInformationPage()
        {
            InitializeComponent();
            DataContext = IoC.Get<ProjectInformationViewModel>();
        }
    }
}
