/*
 * Asks whether the open file should be saved before it is closed, and saves it if the user agrees.
 * SaveOpenFileYesNoCancel reads the path from defaultFileLocations and shows a three-button dialog
 * through the IoC UI service, with its texts taken from the language object. If the user picks
 * Save, it writes the file through export.
 */
using Common.ViewModels.Dialogs.VerifyCancelBox;
using System.IO;
using Common.Enum;

namespace Common.FileManagement
{
    public sealed class CloseOpenFile
    {
        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly IExport export;
        private readonly Language.CloseOpenFileDialog.CloseOpenFileDialogLanguage closeOpenFileDialogLanguage;


        public CloseOpenFile(IDefaultFileLocations defaultFileLocations, IExport export,
            Language.CloseOpenFileDialog.CloseOpenFileDialogLanguage closeOpenFileDialogLanguage)
        {
            this.defaultFileLocations = defaultFileLocations;
            this.export = export;
            this.closeOpenFileDialogLanguage = closeOpenFileDialogLanguage;
        }

        public Enum.YesNoCancel SaveOpenFileYesNoCancel()
        {
            // With no path set, Yes is returned at once, with no dialog and no export.
            if (string.IsNullOrEmpty(defaultFileLocations.FilePath))
                return Enum.YesNoCancel.Yes;

            VerifyCancelBoxDialogViewModel viewModel = new VerifyCancelBoxDialogViewModel
            {
                Title = closeOpenFileDialogLanguage.Title,
                VerifyText = closeOpenFileDialogLanguage.Save,
                RejectText = closeOpenFileDialogLanguage.DoNotSave,
                CancelText = closeOpenFileDialogLanguage.Cancel
            };

            viewModel.MessageStringBuilder.Append(
                $"{closeOpenFileDialogLanguage.SaveFileMessage} {Path.GetFileNameWithoutExtension(defaultFileLocations.FilePath)}?");

            YesNoCancel result = InversionOfControl.Base.IoC.UI.ShowVerifyCancelMessage(viewModel);

            // A failed export turns Yes into Cancel, so the caller sees the close as called off;
            // No and Cancel pass through unchanged.
            if (result == Enum.YesNoCancel.Yes && !export.ExportFile(defaultFileLocations.FilePath))
                return Enum.YesNoCancel.Cancel;

            return result;
        }
    }
}
