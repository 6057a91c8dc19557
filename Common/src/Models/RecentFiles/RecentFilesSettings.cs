using System.Collections.Generic;

namespace Common.Models.RecentFiles
{
    /// <summary>
    /// The recently opened files, the latest first; stored as "Recent Files.json".
    /// </summary>
    public sealed class RecentFilesSettings
    {
        public List<RecentFile> RecentFiles { get; set; } = new List<RecentFile>();
    }
}
