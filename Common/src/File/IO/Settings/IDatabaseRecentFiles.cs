/*
 * Loads and saves recent-files settings as one RecentFilesSettings object.
 */
using Common.Models.RecentFiles;

namespace Common.File.IO.Settings
{
  public interface IDatabaseRecentFiles
  {
    RecentFilesSettings GetRecentFilesSettings();
    void Save(RecentFilesSettings recentFilesSettings);
  }
}
