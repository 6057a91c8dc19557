/*
 * Code-behind for a tree view item whose content is defined in its XAML; the constructor only
 * loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace PribeDex.Eyeshot_src.Controls.Properties
{
    /// <summary>
    /// Interaction logic for GeneralInformationPropertiesControl.xaml
    /// </summary>
    public partial class GeneralInformationPropertiesControl : TreeViewItem
    {
        public GeneralInformationPropertiesControl()
        {
            InitializeComponent();
        }
    }
}
