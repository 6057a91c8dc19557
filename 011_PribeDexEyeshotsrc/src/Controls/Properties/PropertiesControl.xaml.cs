using PribeDex.Eyeshot_src.Shared;
using System.Windows;
using System.Windows.Controls;
using Domain.Utilities;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using Domain.Components;
using Domain.Components.ControlProperties;

namespace PribeDex.Eyeshot_src.Controls.Properties
{
    /// <summary>
    /// Interaction logic for PropertiesControl.xaml
    /// </summary>
    public partial class PropertiesControl : UserControl
    {
        /// <summary>
        /// Starts empty; the selected part's properties are filled in by other code after
        /// construction.
        /// </summary>
        public PropertiesControl()
        {
            // InitializeComponent loads the XAML and must run before any child element is touched.
            InitializeComponent();

         
        }

    }
}
