/*
 * Code-behind for a dialog user control built on BaseDialogUserControl; constructing it just loads
 * its XAML layout.
 */
using System.Windows.Controls;

namespace Common.Dialogs
{
    /// <summary>
    /// Interaction logic for DialogComboBoxMessageBox.xaml
    /// </summary>
    public partial class DialogComboBoxMessageBox : BaseDialogUserControl
    {
        public DialogComboBoxMessageBox()
        {
            InitializeComponent();
        }
    }
}
