/*
 * Code-behind for a tree view item defined in XAML; the constructor only loads that markup.
 */
using System.Windows.Controls;

namespace PribeDex.Eyeshot_src.Controls.Properties
{
    /// <summary>
    ///     Interaction logic for GeometryPropertiesControl.xaml
    /// </summary>
    public partial class GeometryPropertiesControl : TreeViewItem
    {
        public GeometryPropertiesControl()
        {
            InitializeComponent();
        }
    }
}
