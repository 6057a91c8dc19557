/*
 * Before-page-change hook that calls Save on the prefab settings repository held by the injected
 * unit of work each time the page is about to switch.
 */
using Common.Services;
using Domain.UnitOfWork;

namespace PrefabPrint.Implementations.Common.Services
{
    public class BeforePageChange : IBeforePageChange
    {
        private readonly IUnitOfWork unitOfWork;

        public BeforePageChange(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public void DoThisBeforePageChange()
        {
            unitOfWork.PrefabSettingsRepository.Save();
        }
    }
}
