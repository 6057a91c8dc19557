/*
 * Code-behind for a WPF user control whose layout comes entirely from its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using devDept.Geometry;

namespace PribeDex.Eyeshot_src.Controls.Properties
{
    /// <summary>
    /// Interaction logic for OpenPropertiesControl.xaml
    /// </summary>
    public partial class OpenPropertiesControl : UserControl
    {
        public OpenPropertiesControl()
        {
            // Builds the elements declared in the XAML; named elements stay null until this runs.
            InitializeComponent();

        }

    }
}
