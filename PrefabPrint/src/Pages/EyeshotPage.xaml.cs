/*
 * Code-behind for the Eyeshot page, using the EyeshotVM from the IoC container as its data
 * context.
 */
using System.Windows.Controls;
using Common.InversionOfControl.Base;
using PribeDex.Eyeshot_src.ViewModels;

namespace PrefabPrint.Pages
{
    /// <summary>
    /// Interaction logic for EyeshotPage.xaml
    /// </summary>
    public partial class EyeshotPage : UserControl
    {
        public EyeshotPage()
        {
            InitializeComponent();

            var ev = IoC.Get<EyeshotVM>();
            // Initialize runs before DataContext is set, so bindings attach to a ready view model.
            ev.Initialize();
            DataContext = ev;
        }
    }
}
