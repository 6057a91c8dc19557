/*
 * Reads application settings from the default settings JSON path once, at construction, and keeps
 * them. Save writes whatever ISettings it receives to the same path without changing the kept
 * object. Unlike the recent-files store, no directory check comes before the write.
 */
using Common.FileManagement;
using Common.Models.Settings;

namespace Common.File.IO.Settings
{
    public sealed class DatabaseSettings : IDatabaseSettings
    {
        public DatabaseSettings(IDefaultFileLocations defaultFileLocations, IFileManager fileManager)
        {
            this.defaultFileLocations = defaultFileLocations;
            this.fileManager = fileManager;
            settings = Load();
        }

        public ISettings GetSettings()
        {
            return settings;
        }

        public void Save(ISettings settingsInput)
        {
            fileManager.WriteToJsonFile(defaultFileLocations.DefaultSettingsFilePath, settingsInput, false);
        }

        private ISettings Load()
        {
            var defaultValue = new Common.Models.Settings.Settings();

            // A null result from the read falls back to a fresh Settings, so GetSettings does not
            // return null.
            return fileManager.ReadFromJsonFile<Common.Models.Settings.Settings>(defaultFileLocations.DefaultSettingsFilePath, defaultValue) ?? new Common.Models.Settings.Settings();
        }

        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly IFileManager fileManager;
        private readonly ISettings settings;
    }
}
