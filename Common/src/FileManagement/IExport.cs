namespace Common.FileManagement
{
  /// <summary>
  /// Interface for exporting a file to external programs.
  /// </summary>
  public interface IExport
  {
    /// <summary>
    /// Returns bool to report the outcome; the signature declares no exception contract.
    /// </summary>
    bool ExportFile(string filePath);
  }
}
