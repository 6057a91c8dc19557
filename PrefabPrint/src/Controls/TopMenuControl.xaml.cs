/*
 * After loading its XAML, the top menu control takes a TopMenuControlViewModel resolved from the
 * shared Ninject kernel as its binding source.
 */
using System.Windows.Controls;
using Common.InversionOfControl.Base;
using Ninject;
using PrefabPrint.ViewModels.MainWindow;

namespace PrefabPrint.Controls
{
    public partial class TopMenuPageControl : UserControl
    {
        public TopMenuPageControl()
        {
            InitializeComponent();
            DataContext = IoC.Kernel.Get<TopMenuControlViewModel>();
        }
    }
}
