/*
 * Code-behind for the print page: after loading its XAML it takes PrintViewModel from the IoC
 * container as data context.
 */
using Common.InversionOfControl.Base;
using PrefabPrint.ViewModels.Pages;
using System.Windows.Controls;

namespace PrefabPrint.Pages
{
    /// <summary>
    /// Interaction logic for PrintPage.xaml
    /// </summary>
    public partial class PrintPage : UserControl
    {
        public PrintPage()
        {
            InitializeComponent();
            DataContext = IoC.Get<PrintViewModel>();
        }
    }
}
