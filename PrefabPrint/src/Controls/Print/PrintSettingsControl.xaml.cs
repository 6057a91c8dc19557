/*
 * After loading its XAML, the control takes a PrintSettingsViewModel resolved from the shared
 * Ninject kernel as its binding source.
 */
using System.Windows.Controls;
using Common.InversionOfControl.Base;
using Ninject;
using PrefabPrint.ViewModels.Pages.Print;

namespace PrefabPrint.Controls.Print
{
    public partial class PrintSettingsControl : UserControl
    {
        public PrintSettingsControl()
        {
            InitializeComponent();
            DataContext = IoC.Kernel.Get<PrintSettingsViewModel>();
        }
    }
}
