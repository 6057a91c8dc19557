/*
 * Saves and reads back one PrefabPrintDefaultSettings object; neither call takes a file path.
 */
using Domain.Models.Settings;

namespace Domain.File.IO;

public interface IDatabasePrefabSettings
{
    void Save(PrefabPrintDefaultSettings data);
    PrefabPrintDefaultSettings GetSettings();
}
