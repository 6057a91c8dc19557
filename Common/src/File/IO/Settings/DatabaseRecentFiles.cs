/*
 * Reads recent-file settings from a JSON file in the other-settings directory once, at
 * construction, and keeps that instance. Save writes the given settings but does not replace the
 * kept instance, so GetRecentFilesSettings keeps returning the object that was loaded.
 */
using Common.FileManagement;
using Common.Models.RecentFiles;
using System.IO;

namespace Common.File.IO.Settings
{
    public sealed class DatabaseRecentFiles : IDatabaseRecentFiles
    {
        public DatabaseRecentFiles(IDefaultFileLocations defaultFileLocations, IFileManager fileManager)
        {
            this.defaultFileLocations = defaultFileLocations;
            filePath = this.defaultFileLocations.OtherSettingsPathDirectoryPath + "/Recent Files.json";
            this.fileManager = fileManager;
            recentFilesSettings = Load();
        }

        public RecentFilesSettings GetRecentFilesSettings()
        {
            return recentFilesSettings;
        }

        public void Save(RecentFilesSettings recentFilesSettingsInput)
        {
            // Writes only when the directory already exists; otherwise the save is skipped without
            // notice, since the directory is not created here.
            if (Directory.Exists(defaultFileLocations.OtherSettingsPathDirectoryPath))
            {
                fileManager.WriteToJsonFile(filePath, recentFilesSettingsInput, false);
            }
        }

        private RecentFilesSettings Load()
        {
            var defaultValue = new RecentFilesSettings();

            // A null result from the reader falls back to a new default instance, so the kept
            // settings are never null.
            return fileManager.ReadFromJsonFile(filePath, defaultValue) ?? new RecentFilesSettings();
        }

        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly IFileManager fileManager;
        private readonly RecentFilesSettings recentFilesSettings;
        private readonly string filePath;
    }
}
