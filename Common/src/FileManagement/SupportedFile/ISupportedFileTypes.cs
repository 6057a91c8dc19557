using System.Collections.Generic;

namespace Common.FileManagement.SupportedFile
{
  /// <summary>
  /// Contain all supported file types for listview and opendialog box
  /// </summary>
  public interface ISupportedFileTypes
  {
    /// <summary>
    /// Supported import files
    /// </summary>
    /// <returns></returns>
    IEnumerable<SupportedFile> Import();
    
    /// <summary>
    /// Supported export files
    /// </summary>
    /// <returns></returns>
    IEnumerable<SupportedFile> Export();
  }
}
