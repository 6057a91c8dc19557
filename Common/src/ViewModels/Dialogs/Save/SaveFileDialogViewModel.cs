using System.Collections.Generic;
using Common.FileManagement.SupportedFile;

namespace Common.ViewModels.Dialogs.Save
{
    /// <summary>
    /// Settings of the system dialog that picks the file to save to.
    /// </summary>
    public class SaveFileDialogViewModel
    {
        public string Title { get; set; }

        /// <summary>
        /// The file types offered, one filter line each.
        /// </summary>
        public IEnumerable<SupportedFile> Filters { get; set; } = new List<SupportedFile>();

        public string InitialDirectory { get; set; }
    }
}
