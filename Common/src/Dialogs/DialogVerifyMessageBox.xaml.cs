namespace Common.Dialogs
{
    /// <summary>
    /// Interaction logic for DialogVerifyMessageBox.xaml
    /// </summary>
    public partial class DialogVerifyMessageBox : BaseDialogUserControl
    {
        public DialogVerifyMessageBox()
        {
            // Loads DialogVerifyMessageBox.xaml; named elements from the layout are null before
            // this call.
            InitializeComponent();
        }
    }
}
