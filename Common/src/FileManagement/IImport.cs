namespace Common.FileManagement
{
  /// <summary>
  /// Interface for importing a file from external programs.
  /// </summary>
  public interface IImport
  {
    /// <summary>
    /// Returns bool to report the outcome; the signature declares no exception contract.
    /// </summary>
    bool ImportFile(string filePath);
  }
}
