using System.Windows.Input;
using Common.ViewModels.Base;

namespace Common.ViewModels.Dialogs.VerifyBox
{
    /// <summary>
    /// A question answered by the verify button or the cancel button; <see cref="IsVerified"/>
    /// holds the answer.
    /// </summary>
    public class VerifyBoxDialogViewModel : BaseDialogViewModel
    {
        public string VerifyText { get; set; }

        public bool IsVerified { get; set; }

        public ICommand VerifyCommand => new RelayCommand(() =>
        {
            IsVerified = true;
            Close();
        });
    }
}
