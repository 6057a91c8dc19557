/*
 * Holds paths shared across the application, with per-user defaults for the Eyeshot and temp
 * directories built by expanding %USERPROFILE%.
 */
using System;
using System.IO;
using Common.FileManagement;
using Domain.File.IO;

namespace PrefabPrint.Implementations.Common.FileManagement
{
    public class FileLocations : IFileLocations
    {
        public FileLocations(IDefaultFileLocations defaultFileLocations)
        {
            DefaultFileLocations = defaultFileLocations;
            // Property initializers run before the constructor body, so TempDirectory already
            // holds its expanded default here; CreateDirectory leaves an existing directory as it
            // is.
            Directory.CreateDirectory(TempDirectory);
        }
        public IDefaultFileLocations DefaultFileLocations { get; set; }
        public string EyeshotDirectory { get; set; } = Environment.ExpandEnvironmentVariables(@"%USERPROFILE%\Documents\Contoso\PrefabPrint\Eyeshot");
        public string FEMDesignTempDirectory { get; set; }
        public string TempDirectory { get; set; } = Environment.ExpandEnvironmentVariables(@"%USERPROFILE%\AppData\Local\Temp\Contoso\PREFAB");
        public string EyeShot3DImage { get; set; }
        public string LastFilePath { get; set; }
    }
}
