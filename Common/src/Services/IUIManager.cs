/*
 * Declares the dialog service: showing message, log, progress, verify, combo box, open and save
 * dialogs, finding or closing open dialogs by name, and changing the theme. Every Show, Open and
 * Save method except ShowProgressDialogOwnThread has a ThreadSafe counterpart that takes the same
 * view model and returns the same type. The return type carries the user's answer: nothing, a
 * bool, a YesNoCancel, the combo box view model, or a file path string.
 */
using System.Windows;
using Common.DataModels;
using Common.Enum;
using Common.ViewModels.Dialogs;
using Common.ViewModels.Dialogs.ComboBox;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.MessageLogBox;
using Common.ViewModels.Dialogs.ProgressBox;
using Common.ViewModels.Dialogs.Save;
using Common.ViewModels.Dialogs.VerifyBox;
using Common.ViewModels.Dialogs.VerifyCancelBox;
using Common.ViewModels.Dialogs.Open;

namespace Common.Services {


    public interface IUIManager {

        #region | Public Interface |

        #region | General |

        /// <summary>
        /// Close not closed dialogs
        /// </summary>
        /// <returns></returns>
        bool CloseAllDialogs();

        /// <summary>
        /// Close a dialog by <paramref name="dialogName"/>
        /// </summary>
        /// <param name="dialogName">Class name for a dialog</param>
        /// <returns></returns>
        bool CloseDialog(string dialogName);

        /// <summary>
        /// Get dialogs by <paramref name="dialogName"/>
        /// </summary>
        /// <param name="dialogName">Class name for a dialog</param>
        /// <param name="millisecondsToTry">Milliseconds before or closed dialogs is hit</param>
        /// <returns></returns>
        BaseDialogViewModel GetDialog(string dialogName, int millisecondsToTry = 1000);
        /// <summary>
        /// Typed counterparts of GetDialog, one per dialog view model type. They use the same name
        /// lookup and the same default of 1000 milliseconds, so the caller picks the overload that
        /// matches the dialog it expects to find.
        /// </summary>
        MessageBoxDialogViewModel GetMessageBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000);
        MessageLogBoxDialogViewModel GetMessageLogBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000);
        VerifyBoxDialogViewModel GetVerifyBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000);
        VerifyCancelBoxDialogViewModel GetVerifyCancelBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000);
        ComboBoxDialogViewModel GetComboBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000);
        DialogProgressBoxViewModel GetProgressDialogViewModel(string dialogName, int millisecondsToTry=1000);

        /// <summary>
        /// Change theme of the application
        /// </summary>
        /// <param name="theme"></param>
        void ChangeTheme(Theme theme);

        #endregion

        #region | ShowMessage |

        #region | SHOW |

        /// <summary>
        /// These return void. Unlike the verify, combo box and file dialogs below, they hand the
        /// caller no answer.
        /// </summary>
        void ShowMessage(MessageBoxDialogViewModel viewModel);
        void ShowMessageLog(MessageLogBoxDialogViewModel viewModel);
        void ShowProgressDialog(DialogProgressBoxViewModel viewModel);

        #endregion

        #region | Threat Safe SHOW |

        /// <summary>
        /// Same signatures as the plain Show methods above. The ThreadSafe variants are meant to be
        /// called where the plain ones are not.
        /// </summary>
        void ShowProgressDialogThreadSafe(DialogProgressBoxViewModel viewModel);
        void ShowMessageLogThreadSafe(MessageLogBoxDialogViewModel viewModel);
        void ShowMessageThreadSafe(MessageBoxDialogViewModel viewModel);

        #endregion

        #endregion

        #region | VerifyMessage |

        #region | SHOW |

        /// <summary>
        /// The user's choice comes back as a bool.
        /// </summary>
        bool ShowVerifyMessage(VerifyBoxDialogViewModel viewModel);
        /// <summary>
        /// Placed among the verify methods, but it shows a progress dialog and returns nothing. It
        /// is the only show method here without a ThreadSafe counterpart.
        /// </summary>
        void ShowProgressDialogOwnThread(DialogProgressBoxViewModel viewModel);
        /// <summary>
        /// Returns a three-way YesNoCancel, for prompts where cancel must be told apart from no.
        /// </summary>
        YesNoCancel ShowVerifyCancelMessage(VerifyCancelBoxDialogViewModel viewModel);

        #endregion

        #region | Threat Safe SHOW |

        bool ShowVerifyMessageThreadSafe(VerifyBoxDialogViewModel viewModel);
        YesNoCancel ShowVerifyCancelMessageThreadSafe(VerifyCancelBoxDialogViewModel viewModel);

        #endregion


        #endregion

        #region | Combo Box |

        #region | SHOW |

        /// <summary>
        /// Returns a combo box view model instead of a plain value, so the caller reads the
        /// selection from the returned object.
        /// </summary>
        ComboBoxDialogViewModel ShowComboBoxMessage(ComboBoxDialogViewModel viewModel);

        #endregion

        #region | Threat Safe SHOW |

        ComboBoxDialogViewModel ShowComboBoxMessageThreadSafe(ComboBoxDialogViewModel viewModel);

        #endregion

        #endregion

        #region | Open |

        #region | SHOW |

        /// <summary>
        /// The chosen file is returned as a path string.
        /// </summary>
        string OpenFileDialog(OpenFileDialogViewModel viewModel);

        #endregion

        #region | Threat Safe SHOW |

        string OpenFileDialogThreadSafe(OpenFileDialogViewModel viewModel);

        #endregion

        #endregion

        #region | Save |
        #region | SHOW |

        /// <summary>
        /// The chosen target file is returned as a path string, in the same way as OpenFileDialog.
        /// </summary>
        string SaveFileDialog(SaveFileDialogViewModel viewModel);

        #endregion

        #region | Threat Safe SHOW |

        string SaveFileDialogThreadSafe(SaveFileDialogViewModel viewModel);

        #endregion

        #endregion

        #endregion

    }
}
