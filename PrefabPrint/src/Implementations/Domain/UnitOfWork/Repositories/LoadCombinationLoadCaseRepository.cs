/*
 * Stores links between load combinations and load cases, and answers which cases belong to a
 * combination through a dictionary keyed by combination Guid rather than by scanning the
 * collection.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.UnitOfWork.Repository;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.LoadCombinationLoadCase;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class LoadCombinationLoadCaseRepository : Repository<ILoadCombinationLoadCase>,
        ILoadCombinationLoadCaseRepository
    {
        /// <summary>
        /// Created before the constructor body runs, so it exists when it is registered with the
        /// base.
        /// </summary>
        private readonly LoadCombinationLoadCaseRepositoryDictionaryPerformance
            performanceDictionary = new LoadCombinationLoadCaseRepositoryDictionaryPerformance();

        public LoadCombinationLoadCaseRepository(IList<ILoadCombinationLoadCase> context) : base(context)
        {
            AddPerformanceDictionary(performanceDictionary);
        }

        public IEnumerable<ILoadCombinationLoadCase> GetAllLoadCasesInLoadCombination(Guid loadCombinationGuid)
        {
            // An unknown Guid yields an empty array instead of null, so callers can enumerate the
            // result directly.
            if (performanceDictionary.LoadCombinationGuidResults.TryGetValue(loadCombinationGuid, out var loadCases))
                return loadCases;
            return Array.Empty<ILoadCombinationLoadCase>();
        }
    }
}
