using System.Windows.Input;
using Common.ViewModels.Base;
using Common.Enum;

namespace Common.ViewModels.Dialogs.VerifyCancelBox
{
    /// <summary>
    /// A question answered by verify (yes), reject (no) or cancel; <see cref="Result"/> holds the
    /// answer, cancel until a button is pressed.
    /// </summary>
    public class VerifyCancelBoxDialogViewModel : BaseDialogViewModel
    {
        public string VerifyText { get; set; }

        public string RejectText { get; set; }

        public YesNoCancel Result { get; set; } = YesNoCancel.Cancel;

        public ICommand VerifyCommand => new RelayCommand(() => Answer(YesNoCancel.Yes));

        public ICommand RejectCommand => new RelayCommand(() => Answer(YesNoCancel.No));

        private void Answer(YesNoCancel result)
        {
            Result = result;
            Close();
        }
    }
}
