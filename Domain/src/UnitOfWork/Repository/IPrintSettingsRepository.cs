/*
 * Print settings store extending the default print settings contract with whole-record get and
 * set.
 */
using Domain.Models.Dimension.Print;
using Domain.UnitOfWork.Repository.Print;

namespace Domain.UnitOfWork.Repository {
    public interface IPrintSettingsRepository : IDefaultPrintSettingsRepository {
        void SetAllPrintSettings(IPrintSettings printSettings, bool isSameFile);
        IPrintSettings GetAllPrintSettings();
    }
}
