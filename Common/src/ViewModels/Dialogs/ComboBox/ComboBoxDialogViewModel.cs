using System.Windows.Input;
using Common.ViewModels.Base;
using System.Collections.Generic;

namespace Common.ViewModels.Dialogs.ComboBox
{
    /// <summary>
    /// A choice among <see cref="Items"/>; <see cref="SelectedItem"/> holds the user's choice.
    /// </summary>
    public class ComboBoxDialogViewModel : BaseDialogViewModel
    {
        public string VerifyText { get; set; }

        public IEnumerable<string> Items { get; set; } = new List<string>();

        public string SelectedItem { get; set; }

        public ICommand VerifyCommand => new RelayCommand(Close);
    }
}
