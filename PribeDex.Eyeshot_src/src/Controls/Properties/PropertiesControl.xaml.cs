/*
 * Code-behind for a second WPF user control, which also keeps no state and only loads its XAML
 * layout.
 */
using System.Windows;
using System.Windows.Controls;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace PribeDex.Eyeshot_src.Controls.Properties
{
    /// <summary>
    /// Interaction logic for PropertiesControl.xaml
    /// </summary>
    public partial class PropertiesControl : UserControl
    {
        public PropertiesControl()
        {
            // Any code added to this constructor that uses named XAML elements must come after
            // this call.
            InitializeComponent();

         
        }

    }
}
