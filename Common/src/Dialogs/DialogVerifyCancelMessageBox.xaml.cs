namespace Common.Dialogs
{
    /// <summary>
    /// Interaction logic for DialogVerifyCancelMessageBox.xaml
    /// </summary>
    public partial class DialogVerifyCancelMessageBox : BaseDialogUserControl
    {
        public DialogVerifyCancelMessageBox()
        {
            // Loads DialogVerifyCancelMessageBox.xaml; named elements from the layout are null
            // before this call.
            InitializeComponent();
        }
    }
}
