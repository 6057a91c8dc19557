using Domain.UnitOfWork.Repository.Print;

namespace Domain.UnitOfWork.Repository.PrefabSettings.Print {
    /// <summary>
    /// The default print settings of the application, saved with the prefab settings.
    /// </summary>
    public interface IPrefabDefaultPrintSettingsRepositoryRepository : IDefaultPrintSettingsRepository {
    }
}
