/*
 * Loads and saves application settings through the ISettings abstraction.
 */
using Common.Models.Settings;

namespace Common.File.IO.Settings
{
  public interface IDatabaseSettings
  {
    ISettings GetSettings();
    void Save(ISettings settings);
  }
}
