namespace Common.Dialogs
{
    /// <summary>
    /// Interaction logic for DialogMessageBox.xaml
    /// </summary>
    public partial class DialogMessageBox : BaseDialogUserControl
    {
        public DialogMessageBox()
        {
            // Loads DialogMessageBox.xaml; named elements from the layout are null before this
            // call.
            InitializeComponent();
        }
    }
}
