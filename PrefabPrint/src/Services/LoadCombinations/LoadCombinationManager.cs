/*
 * Answers questions about the load combinations held in the unit of work: which load cases a
 * combination holds, the summed coefficient of its self-weight cases, whether any combination
 * holds more than one self-weight case, and whether combinations are in equilibrium. Load cases
 * are found through the link repository and then fetched one at a time from the load case
 * repository. Equilibrium questions are passed on to the injected ForcesMomentAroundOrigo.
 */
using Common.Geometry;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Loads;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using PrefabPrint.Services.LoadCombinations.Equilibrium.LoadTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Services.LoadCombinations
{
    public class LoadCombinationManager : ILoadCombinationManager
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ForcesMomentAroundOrigo forcesMomentAroundOrigo;

        public LoadCombinationManager(IUnitOfWork unitOfWork, ForcesMomentAroundOrigo forcesMomentAroundOrigo)
        {
            this.unitOfWork = unitOfWork;
            this.forcesMomentAroundOrigo = forcesMomentAroundOrigo;
        }

        public IEnumerable<ILoadCase> GetAllLoadCasesInLoadCombination(Guid loadCombinationGuid)
        {
            // ToList runs the repository lookups now, one per linked load case, so the caller gets
            // a fixed list.
            return unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid)
                .Select(loadCombinationLoadCase => unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase)).ToList();
        }

        public double GetSelfWeightPartialCoefficient(Guid loadCombinationGuid)
        {
            // An empty guid gives a factor of 1 instead of a lookup.
            if (Guid.Empty == loadCombinationGuid)
            {
                return 1;
            }
            // Sums the coefficients of each linked case whose load case is self weight. For
            // example, coefficients 1.2 and 0.15 give 1.35, and a combination with no self-weight
            // case gives 0.
            return unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid)
                .Where(loadCombinationLoadCase => unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase).SelfWeight).Sum(loadCombinationLoadCase => loadCombinationLoadCase.Coefficient);
        }

        public bool IsMultipleLoadCasesWithSelfWeightInAnyLoadCombinations()
        {
            // Any stops at the first combination with two or more self-weight cases.
            return unitOfWork.LoadCombinationRepository.GetAll().Any(loadCombination =>
                GetAllLoadCasesInLoadCombination(loadCombination.Guid).Count(x => x.SelfWeight) > 1);
        }

        public Dictionary<Guid, bool> IsLoadCombinationsInEquilibrium()
        {
            return forcesMomentAroundOrigo.IsLoadCombinationsInEquilibrium();
        }

        public Dictionary<Guid, Forces3D> GetEquilibriumForces()
        {
            return forcesMomentAroundOrigo.GetEquilibriumForces();
        }

        public bool IsLoadCombinationInEquilibrium(Guid loadCombinationGuid)
        {
            Dictionary<Guid, Forces3D> equilibriumForces = GetEquilibriumForces();
            // All equilibrium forces are recomputed on each call. The indexer throws
            // KeyNotFoundException when the guid has no entry. The combination counts as balanced
            // only when AnyForce(0) is false.
            return !equilibriumForces[loadCombinationGuid].AnyForce(0);
        }
    }
}
