/*
 * Holds the paths the application reads and writes: the executable folder, a settings file and
 * user folder under the roaming application-data folder, a log file under the user's Documents
 * folder, and the file currently being worked on. Setting FilePath passes the name to the injected
 * view model and derives DirectoryPath from it, so DirectoryPath follows the last file set unless
 * it is assigned directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using Common.FileManagement;
using Common.ViewModels.FileControl;

namespace Common.Implementations
{
    public sealed class DefaultFileLocations : IDefaultFileLocations
    {
        private string filePath;
        private readonly FileNameViewModel fileNameViewModel;

        public string ExecutableDirectoryPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory;


        public string DefaultSettingsFilePath { get; set; } = $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\PribeDex\\Dimension\\Settings.json";

        /// <summary>
        /// The environment variable is expanded once, when the instance is constructed.
        /// </summary>
        public string LoggerPath { get; set; } = Environment.ExpandEnvironmentVariables("%USERPROFILE%\\Documents\\Pribedex\\PrefabPrint\\Logger.log");

        public string UserDirectoryLocation { get; set; } = $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\PribeDex\\Dimension";


        public DefaultFileLocations(FileNameViewModel fileNameViewModel)
        {
            this.fileNameViewModel = fileNameViewModel;
        }

        public string FilePath
        {
            get => filePath;
            set
            {
                filePath = value;
                fileNameViewModel.SetFileNameFromFullPath(filePath);
                // For "C:\Data\a.json" this yields "C:\Data"; when Directory is null,
                // DirectoryPath keeps its previous value.
                DirectoryInfo directory = new FileInfo(filePath).Directory;
                if (directory != null)
                {
                    DirectoryPath = directory.FullName;
                }
            }
        }

        public string DirectoryPath { get; set; }

        public string OtherSettingsPathDirectoryPath { get; set; }
    }
}
