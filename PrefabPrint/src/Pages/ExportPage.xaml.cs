/*
 * Code-behind for the export page: after loading its XAML it takes ExportViewModel from the IoC
 * container as data context.
 */
using Common.InversionOfControl.Base;
using PrefabPrint.ViewModels.Pages;
using System.Windows.Controls;

namespace PrefabPrint.Pages
{
    /// <summary>
    /// Interaction logic for ExportPage.xaml
    /// </summary>
    public partial class ExportPage : UserControl
    {
        public ExportPage()
        {
            InitializeComponent();
            DataContext = IoC.Get<ExportViewModel>();
        }
    }
}
