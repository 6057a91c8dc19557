/*
 * Loads the default settings once, at construction, from Settings.json in the configured
 * other-settings directory, and caches them. Save writes the given object to that file but does
 * not replace the cached copy, so GetSettings keeps returning what was loaded when the instance
 * was created.
 */
using Common.FileManagement;
using Domain.File.IO;
using Domain.Models.Settings;

namespace PrefabPrint.Implementations.Domain.File.IO.Dimension
{
    public class DatabasePrefabSettings : IDatabasePrefabSettings
    {
        private readonly IFileManager fileManager;
        private readonly PrefabPrintDefaultSettings settings;
        private readonly string filePath;

        public DatabasePrefabSettings(IFileManager fileManager, IDefaultFileLocations defaultFileLocations)
        {
            this.fileManager = fileManager;
            // The path is joined with a forward slash, so the directory value should not already
            // end with a separator.
            filePath = defaultFileLocations.OtherSettingsPathDirectoryPath + "/Settings.json";

            settings = Load();
        }
        public void Save(PrefabPrintDefaultSettings data)
        {
            fileManager.WriteToJsonFile(filePath, data, false);
        }
        public PrefabPrintDefaultSettings GetSettings()
        {
            return settings;
        }

        private PrefabPrintDefaultSettings Load()
        {
            // The null-coalescing fallback means GetSettings never returns null, even if the
            // reader yields null.
            return fileManager.ReadFromJsonFile(filePath, new PrefabPrintDefaultSettings()) ?? new PrefabPrintDefaultSettings();
        }
    }
}
