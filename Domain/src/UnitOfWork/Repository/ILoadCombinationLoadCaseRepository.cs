/*
 * Store of load case entries within load combinations, queried by the owning combination's Guid.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.LoadCombination.LoadCase;

namespace Domain.UnitOfWork.Repository {
    public interface ILoadCombinationLoadCaseRepository : IRepository<ILoadCombinationLoadCase> {
        IEnumerable<ILoadCombinationLoadCase> GetAllLoadCasesInLoadCombination(Guid loadCombinationGuid);
    }
}
