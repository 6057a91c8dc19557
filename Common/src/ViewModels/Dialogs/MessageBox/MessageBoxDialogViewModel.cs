namespace Common.ViewModels.Dialogs.MessageBox
{
    /// <summary>
    /// A message with a single button (<see cref="BaseDialogViewModel.CancelText"/>).
    /// </summary>
    public class MessageBoxDialogViewModel : BaseDialogViewModel
    {
    }
}
