using System.Windows;
using System.Windows.Controls;
using Common.ViewModels.Dialogs;

namespace Common.Dialogs
{
    /// <summary>
    /// Base of the dialog views: shows the view in a window of its own, bound to its view model.
    /// The view model's Close closes the window; closing the window marks the view model closed
    /// and then runs the close action it had before.
    /// </summary>
    public class BaseDialogUserControl : UserControl
    {
        /// <summary>
        /// A modal dialog returns when it is closed; otherwise it returns at once.
        /// </summary>
        public void ShowDialog(BaseDialogViewModel viewModel, bool modal = true)
        {
            var window = new System.Windows.Window
            {
                Content = this,
                DataContext = viewModel,
                Title = viewModel.Title,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };

            var onClosed = viewModel.CloseAction;
            viewModel.CloseWindow = false;
            viewModel.CloseAction = () => window.Dispatcher.Invoke(window.Close);
            window.Closed += (sender, e) =>
            {
                viewModel.CloseWindow = true;
                onClosed?.Invoke();
            };

            if (modal)
                window.ShowDialog();
            else
                window.Show();
        }
    }
}
