using Common.ViewModels.Base;

namespace Common.ViewModels.FileControl
{
    /// <summary>
    /// The name of the open file, shown in the top menu.
    /// </summary>
    public class FileNameViewModel : BaseViewModel
    {
        private string fileName = string.Empty;

        public string FileName
        {
            get => fileName;
            set => Set(ref fileName, value);
        }

        /// <summary>
        /// Shows the file name without folder and extension; null or empty shows nothing.
        /// </summary>
        public void SetFileNameFromFullPath(string filePath)
        {
            FileName = string.IsNullOrEmpty(filePath) ? string.Empty : System.IO.Path.GetFileNameWithoutExtension(filePath);
        }
    }
}
