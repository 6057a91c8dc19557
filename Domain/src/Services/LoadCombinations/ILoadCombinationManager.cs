/*
 * Queries over load combinations keyed by Guid: the load cases they contain, the self-weight
 * partial coefficient, and equilibrium checks for one combination or all of them.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.Loads;

namespace Domain.Services.LoadCombinations
{
    public interface ILoadCombinationManager
    {
        IEnumerable<ILoadCase> GetAllLoadCasesInLoadCombination(Guid loadCombinationGuid);
        double GetSelfWeightPartialCoefficient(Guid loadCombinationGuid);
        bool IsMultipleLoadCasesWithSelfWeightInAnyLoadCombinations();
        /// <summary>
        /// Both dictionaries here are keyed by load combination Guid.
        /// </summary>
        Dictionary<Guid, Forces3D> GetEquilibriumForces();
        Dictionary<Guid, bool> IsLoadCombinationsInEquilibrium();
        bool IsLoadCombinationInEquilibrium(Guid loadCombinationGuid);
    }
}
