namespace Common.Dialogs
{
    /// <summary>
    /// Interaction logic for DialogLogMessageBox.xaml
    /// </summary>
    public partial class DialogLogMessageBox : BaseDialogUserControl
    {
        public DialogLogMessageBox()
        {
            // Builds the view from DialogLogMessageBox.xaml; skipping this leaves an empty
            // control.
            InitializeComponent();
        }
    }
}
