/*
 * Gives load cases a typed repository: the constructor hands the collection to the generic
 * Repository base and adds nothing.
 */
using System.Collections.Generic;
using Domain.Models.Dimension;
using Domain.Models.Dimension.LoadCase;
using Domain.UnitOfWork.Repository;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class LoadCaseRepository : Repository<ILoadCase>, ILoadCaseRepository
    {
        public LoadCaseRepository(IEnumerable<ILoadCase> context) : base(context)
        {
        }
    }
}
