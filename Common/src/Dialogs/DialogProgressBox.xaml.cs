namespace Common.Dialogs
{
    /// <summary>
    /// Interaction logic for DialogProgressBox.xaml
    /// </summary>
    public partial class DialogProgressBox : BaseDialogUserControl
    {
        public DialogProgressBox()
        {
            // Builds the view from DialogProgressBox.xaml; skipping this leaves an empty control.
            InitializeComponent();
        }
    }
}
