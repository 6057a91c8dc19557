/*
 * Code-behind for a tree view item defined in XAML; the constructor only loads that markup.
 */
using System.Windows.Controls;

namespace PribeDex.Eyeshot_src.Controls.Properties
{
    /// <summary>
    /// Interaction logic for LocationPropertiesControl.xaml
    /// </summary>
    public partial class LocationPropertiesControl : TreeViewItem
    {
        public LocationPropertiesControl()
        {
            InitializeComponent();
        }
    }
}
