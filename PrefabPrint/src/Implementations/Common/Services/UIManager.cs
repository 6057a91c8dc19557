/*
 * Shows dialog view models as WPF windows and keeps a locked list of the open ones, so other code
 * can find them by name, wait for them and close them. Show and the own-thread path call Track
 * first, which lists the view model and sets its CloseAction to remove it again. The ThreadSafe
 * variants run the window through the application dispatcher, the own-thread variant starts a new
 * STA thread, and the rest show it on the calling thread. Answers to questions are read from the
 * view model once showing returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using Common.DataModels;
using Common.Dialogs;
using Common.Enum;
using Common.FileManagement.SupportedFile;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.Services.Settings;
using Common.ViewModels.Dialogs;
using Common.ViewModels.Dialogs.ComboBox;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.MessageLogBox;
using Common.ViewModels.Dialogs.Open;
using Common.ViewModels.Dialogs.ProgressBox;
using Common.ViewModels.Dialogs.Save;
using Common.ViewModels.Dialogs.VerifyBox;
using Common.ViewModels.Dialogs.VerifyCancelBox;

namespace PrefabPrint.Implementations.Common.Services
{
    /// <summary>
    /// Shows the Common dialogs and keeps track of the open ones by name (DialogWindowName, else
    /// the view model's class name). Without a running WPF application (e.g. under Mono, where
    /// WPF is missing) nothing is shown: messages go to the log, progress dialogs are only tracked
    /// until closed, questions take their default button (verify) and file dialogs are cancelled.
    /// </summary>
    public class UIManager : IUIManager
    {
        /// <summary>
        /// Callers, the interface thread and dialog threads all reach this list, so every access
        /// locks the list itself.
        /// </summary>
        private readonly List<BaseDialogViewModel> openDialogs = new List<BaseDialogViewModel>();

        public bool CloseAllDialogs()
        {
            // The loop runs over a copy, so Untrack, which is set as each dialog's CloseAction,
            // cannot change the collection being enumerated. True means at least one dialog was
            // open.
            var dialogs = OpenDialogs();
            foreach (var dialog in dialogs)
                dialog.Close();

            return dialogs.Any();
        }

        public bool CloseDialog(string dialogName)
        {
            // Every dialog with this name is closed, not only the first one.
            var dialogs = OpenDialogs().Where(x => Name(x) == dialogName).ToList();
            foreach (var dialog in dialogs)
                dialog.Close();

            return dialogs.Any();
        }

        public BaseDialogViewModel GetDialog(string dialogName, int millisecondsToTry = 1000)
        {
            // Polls every 10 ms until a dialog with the name is open or the time runs out, so it
            // can wait for a dialog being opened on another thread. A time of 0 or less allows a
            // single check. With 1000 ms and no match, about 100 checks run before null is
            // returned.
            var watch = Stopwatch.StartNew();
            while (true)
            {
                var dialog = OpenDialogs().LastOrDefault(x => Name(x) == dialogName);
                if (dialog != null || millisecondsToTry <= watch.ElapsedMilliseconds)
                    return dialog;

                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// These typed getters return null both when no dialog appears in time and when the dialog
        /// found is of another kind.
        /// </summary>
        public MessageBoxDialogViewModel GetMessageBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000)
            => GetDialog(dialogName, millisecondsToTry) as MessageBoxDialogViewModel;

        public MessageLogBoxDialogViewModel GetMessageLogBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000)
            => GetDialog(dialogName, millisecondsToTry) as MessageLogBoxDialogViewModel;

        public VerifyBoxDialogViewModel GetVerifyBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000)
            => GetDialog(dialogName, millisecondsToTry) as VerifyBoxDialogViewModel;

        public VerifyCancelBoxDialogViewModel GetVerifyCancelBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000)
            => GetDialog(dialogName, millisecondsToTry) as VerifyCancelBoxDialogViewModel;

        public ComboBoxDialogViewModel GetComboBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000)
            => GetDialog(dialogName, millisecondsToTry) as ComboBoxDialogViewModel;

        public DialogProgressBoxViewModel GetProgressDialogViewModel(string dialogName, int millisecondsToTry = 1000)
            => GetDialog(dialogName, millisecondsToTry) as DialogProgressBoxViewModel;

        /// <summary>
        /// The theme is the user's setting that the colour converters read.
        /// </summary>
        public void ChangeTheme(Theme theme)
        {
            // Only a dark flag is stored, so any theme other than Dark is saved as not dark.
            IoC.Get<IDataServiceSettings>().UpdateTheme(theme == Theme.Dark);
        }

        /// <summary>
        /// The flags are modal and threadSafe. Messages and logs are modal, progress dialogs are
        /// not, and the ThreadSafe variants go through the dispatcher.
        /// </summary>
        public void ShowMessage(MessageBoxDialogViewModel viewModel) => Show(viewModel, true, false);

        public void ShowMessageLog(MessageLogBoxDialogViewModel viewModel) => Show(viewModel, true, false);

        public void ShowProgressDialog(DialogProgressBoxViewModel viewModel) => Show(viewModel, false, false);

        public void ShowProgressDialogThreadSafe(DialogProgressBoxViewModel viewModel) => Show(viewModel, false, true);

        public void ShowMessageLogThreadSafe(MessageLogBoxDialogViewModel viewModel) => Show(viewModel, true, true);

        public void ShowMessageThreadSafe(MessageBoxDialogViewModel viewModel) => Show(viewModel, true, true);

        public bool ShowVerifyMessage(VerifyBoxDialogViewModel viewModel)
        {
            // When Show returns false, nothing was shown and the answer is true; otherwise
            // IsVerified is read after Show returns.
            if (!Show(viewModel, true, false))
                return true;

            return viewModel.IsVerified;
        }

        /// <summary>
        /// The dialog runs on a thread of its own, so it stays live while the calling thread works.
        /// </summary>
        public void ShowProgressDialogOwnThread(DialogProgressBoxViewModel viewModel)
        {
            if (!IsInterfaceRunning())
            {
                Show(viewModel, false, false);
                return;
            }

            Track(viewModel);
            // WPF windows need an STA thread. IsBackground lets the process exit while this window
            // is still open, and this method returns without waiting for the window.
            var thread = new Thread(() => ShowWindow(viewModel, true)) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public YesNoCancel ShowVerifyCancelMessage(VerifyCancelBoxDialogViewModel viewModel)
        {
            if (!Show(viewModel, true, false))
                return YesNoCancel.Yes;

            return viewModel.Result;
        }

        public bool ShowVerifyMessageThreadSafe(VerifyBoxDialogViewModel viewModel)
        {
            if (!Show(viewModel, true, true))
                return true;

            return viewModel.IsVerified;
        }

        public YesNoCancel ShowVerifyCancelMessageThreadSafe(VerifyCancelBoxDialogViewModel viewModel)
        {
            if (!Show(viewModel, true, true))
                return YesNoCancel.Yes;

            return viewModel.Result;
        }

        public ComboBoxDialogViewModel ShowComboBoxMessage(ComboBoxDialogViewModel viewModel)
        {
            // The result of Show is ignored: with no interface, the view model comes back holding
            // whatever selection it already had.
            Show(viewModel, true, false);
            return viewModel;
        }

        public ComboBoxDialogViewModel ShowComboBoxMessageThreadSafe(ComboBoxDialogViewModel viewModel)
        {
            Show(viewModel, true, true);
            return viewModel;
        }

        public string OpenFileDialog(OpenFileDialogViewModel viewModel)
        {
            // File dialogs are never tracked. An empty string means either that the user cancelled
            // or that there is no interface.
            return IsInterfaceRunning() ? ShowOpenFileDialog(viewModel) : string.Empty;
        }

        public string OpenFileDialogThreadSafe(OpenFileDialogViewModel viewModel)
        {
            // Invoke blocks the calling thread until the dialog on the interface thread closes,
            // then hands back its file name.
            return IsInterfaceRunning() ? Application.Current.Dispatcher.Invoke(() => ShowOpenFileDialog(viewModel)) : string.Empty;
        }

        public string SaveFileDialog(SaveFileDialogViewModel viewModel)
        {
            return IsInterfaceRunning() ? ShowSaveFileDialog(viewModel) : string.Empty;
        }

        public string SaveFileDialogThreadSafe(SaveFileDialogViewModel viewModel)
        {
            return IsInterfaceRunning() ? Application.Current.Dispatcher.Invoke(() => ShowSaveFileDialog(viewModel)) : string.Empty;
        }

        /// <summary>
        /// Tracks the dialog and shows it; false when there is no interface to show it in, in which
        /// case a message is logged instead and a progress dialog stays tracked until closed.
        /// </summary>
        private bool Show(BaseDialogViewModel viewModel, bool modal, bool threadSafe)
        {
            if (!IsInterfaceRunning())
            {
                IoC.Logger.Info($"{viewModel.Title}: {viewModel.MessageStringBuilder.GetCurrentValue()}");
                // A progress dialog is still tracked here, so code that updates it or closes it by
                // name can find it.
                if (viewModel is DialogProgressBoxViewModel)
                    Track(viewModel);
                return false;
            }

            // Tracking comes before showing, so the dialog can be found by name while it is shown
            // and its CloseAction is set before any close.
            Track(viewModel);
            if (threadSafe)
                InvokeOnInterfaceThread(() => ShowWindow(viewModel, modal));
            else
                ShowWindow(viewModel, modal);

            return true;
        }

        private void Track(BaseDialogViewModel viewModel)
        {
            lock (openDialogs)
            {
                openDialogs.Add(viewModel);
            }

            // CloseWindow is reset and any earlier CloseAction is overwritten by this one.
            viewModel.CloseWindow = false;
            viewModel.CloseAction = () => Untrack(viewModel);
        }

        private void Untrack(BaseDialogViewModel viewModel)
        {
            lock (openDialogs)
            {
                // List.Remove takes out only the first equal entry, so a view model tracked twice
                // stays listed after one close.
                openDialogs.Remove(viewModel);
            }
        }

        private List<BaseDialogViewModel> OpenDialogs()
        {
            lock (openDialogs)
            {
                return openDialogs.ToList();
            }
        }

        private static string Name(BaseDialogViewModel viewModel)
        {
            // A dialog without a DialogWindowName goes by its class name, for example
            // "VerifyBoxDialogViewModel". Unnamed dialogs of the same class therefore share a
            // name, and GetDialog returns the newest.
            return viewModel.DialogWindowName ?? viewModel.GetType().Name;
        }

        /// <summary>
        /// WPF is missing under Mono: the check then fails to load and there is no interface.
        /// </summary>
        private static bool IsInterfaceRunning()
        {
            try
            {
                // Any exception, not only a failed assembly load, counts as having no interface.
                return HasApplication();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// NoInlining keeps the reference to Application in its own method. A failure to load WPF
        /// is then thrown when this method is called inside the try above, not when
        /// IsInterfaceRunning is compiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasApplication()
        {
            return Application.Current != null;
        }

        private static void InvokeOnInterfaceThread(Action action)
        {
            Application.Current.Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Shows the view of the dialog's kind; its window closing (by the user or by the view
        /// model's Close) ends the tracking.
        /// </summary>
        private void ShowWindow(BaseDialogViewModel viewModel, bool modal)
        {
            BaseDialogUserControl view;
            // The first matching case wins, so a type that derives from a later case's type gets
            // the earlier view. Any kind not listed falls back to the plain message box.
            switch (viewModel)
            {
                case DialogProgressBoxViewModel _:
                    view = new global::Common.Dialogs.DialogProgressBox();
                    break;
                case MessageLogBoxDialogViewModel _:
                    view = new DialogLogMessageBox();
                    break;
                case VerifyCancelBoxDialogViewModel _:
                    view = new DialogVerifyCancelMessageBox();
                    break;
                case VerifyBoxDialogViewModel _:
                    view = new DialogVerifyMessageBox();
                    break;
                case ComboBoxDialogViewModel _:
                    view = new DialogComboBoxMessageBox();
                    break;
                default:
                    view = new DialogMessageBox();
                    break;
            }

            view.ShowDialog(viewModel, modal);
        }

        private static string ShowOpenFileDialog(OpenFileDialogViewModel viewModel)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                Title = viewModel.Title,
                Filter = Filter(viewModel.Filters),
                InitialDirectory = viewModel.InitialDirectory ?? string.Empty
            };
            // ShowDialog returns a nullable bool. Only true gives the chosen path; false or null
            // gives an empty string.
            return dialog.ShowDialog() == true ? dialog.FileName : string.Empty;
        }

        private static string ShowSaveFileDialog(SaveFileDialogViewModel viewModel)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog
            {
                Title = viewModel.Title,
                Filter = Filter(viewModel.Filters),
                InitialDirectory = viewModel.InitialDirectory ?? string.Empty
            };
            return dialog.ShowDialog() == true ? dialog.FileName : string.Empty;
        }

        /// <summary>
        /// "Name|*.a;*.b|Name2|*.c", one entry per supported file.
        /// </summary>
        private static string Filter(IEnumerable<SupportedFile> supportedFiles)
        {
            // Names and patterns alternate, joined by "|". An empty list gives an empty filter.
            return string.Join("|", supportedFiles.Select(x => $"{x.Name}|{x.SupportedExtensionToStringFilterConverter()}"));
        }
    }
}
