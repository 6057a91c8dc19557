/*
 * Cloning of objects plus JSON serialization, deserialization and file read and write, restricted
 * to reference types for the JSON calls.
 */
namespace Common.FileManagement
{
  /// <summary>
  /// Interface for managing files.
  /// </summary>
  public interface IFileManager
  {
    T Clone<T>(T source);
    string SerializeJson(object objectToSerialize);

    T DeserializeJson<T>(string jsonString, string filePath)
      where T : class;

    /// <summary>
    /// The append flag defaults to false when omitted.
    /// </summary>
    void WriteToJsonFile<T>(string filePath, T objectToWrite, bool append = false)
      where T : class;

    T ReadFromJsonFile<T>(string filePath, T objectType)
      where T : class;
  }
}
