using System.Windows.Input;
using System;
using Common.ViewModels.Base;

namespace Common.ViewModels.Dialogs
{
    /// <summary>
    /// What every dialog shows: a title, a message and a cancel button. The dialog that shows the
    /// view model sets <see cref="CloseAction"/>, so <see cref="Close"/> closes that dialog.
    /// </summary>
    public class BaseDialogViewModel : BaseViewModel
    {
        private string title;

        public string Title
        {
            get => title;
            set => Set(ref title, value);
        }

        /// <summary>
        /// The name the dialog is found by (IUIManager.GetDialog); the class name when not set.
        /// </summary>
        public string DialogWindowName { get; set; }

        private string cancelText;

        public string CancelText
        {
            get => cancelText;
            set => Set(ref cancelText, value);
        }

        public TextStringBuffer MessageStringBuilder { get; } = new TextStringBuffer();

        /// <summary>
        /// Set once the dialog has been closed, by the user or by <see cref="Close"/>.
        /// </summary>
        public bool CloseWindow { get; set; }

        public Action CloseAction { get; set; }

        public void Close()
        {
            CloseWindow = true;
            CloseAction?.Invoke();
        }

        public ICommand CloseCommand => new RelayCommand(Close);
    }
}
