/*
 * Holds settable file and directory path strings together with a default-locations object; every
 * member has a public setter, so any holder can change them.
 */
using Common.FileManagement;

namespace Domain.File.IO;

public interface IFileLocations
{
    IDefaultFileLocations DefaultFileLocations { get; set; }
    string FEMDesignTempDirectory { get; set; }
    string EyeshotDirectory { get; set; }
    string TempDirectory { get; set; }
    string EyeShot3DImage { get; set; }
    string LastFilePath { get; set; }
}
