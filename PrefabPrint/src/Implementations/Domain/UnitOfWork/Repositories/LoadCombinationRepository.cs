/*
 * Repository of load combinations that adds two filtered views: the active combinations, and of
 * those, the ones also marked for printing.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension;
using Domain.Models.Dimension.LoadCombination;
using Domain.UnitOfWork.Repository;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class LoadCombinationRepository : Repository<ILoadCombination>, ILoadCombinationRepository
    {
        public LoadCombinationRepository(IEnumerable<ILoadCombination> context) : base(context)
        {
        }

        public IEnumerable<ILoadCombination> GetAllCalculatedInFemDesign()
        {
            return GetAll().Where(loadCombination => loadCombination.Active);
        }

        public IEnumerable<ILoadCombination> GetAllToPrint()
        {
            // Builds on the active filter, so a combination marked Print but not Active is left
            // out.
            return GetAllCalculatedInFemDesign().Where(loadCombination => loadCombination.Print);
        }
    }
}
