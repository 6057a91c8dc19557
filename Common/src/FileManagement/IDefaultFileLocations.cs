namespace Common.FileManagement
{
  /// <summary>
  /// Miscellaneous file locations to be used later on.
  /// </summary>
  public interface IDefaultFileLocations
  {
    /// <summary>
    /// Every location is a settable string, and this interface imposes no format or existence check
    /// on the paths.
    /// </summary>
    string FilePath { get; set; }
    string DirectoryPath { get; set; }
    string ExecutableDirectoryPath { get; set; }
    string DefaultSettingsFilePath { get; set; }
    string LoggerPath { get; set; }
    string OtherSettingsPathDirectoryPath { get; set; }
    string UserDirectoryLocation { get; set; }
  }
}
