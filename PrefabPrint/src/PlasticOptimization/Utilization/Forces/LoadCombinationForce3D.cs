/*
 * Collects per-load-case forces, per-combination support forces and per-combination dimension
 * results, then sums them into one Forces3D for a requested load combination. Callers fill it
 * through the Add methods, which return this for chaining, and then call GetLoadCombinationForce.
 * The unit of work supplies which load cases, with which coefficients, belong to a combination.
 */
using PrefabPrint.PlasticOptimization.Utilization.Forces;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.PlasticOptimization.Utilization.Forces
{
    public class LoadCombinationForce3D
    {
        private readonly IUnitOfWork unitOfWork;
        internal readonly IList<LoadCaseForce3D> Forces = new List<LoadCaseForce3D>();

        private readonly IList<LoadCombinationSupportForce3D> loadCombinationSupportForces = new List<LoadCombinationSupportForce3D>();
        /// <summary>
        /// Stays null until the dictionary overload of AddSupportForce is first called. While it is
        /// null, GetLoadCombinationForce skips the subtraction step.
        /// </summary>
        private Dictionary<Guid, Forces3D> dimensionResults;

        public LoadCombinationForce3D(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public Forces3D GetLoadCombinationForce(Guid loadCombinationGuid)
        {
            var force = new Forces3D();
            foreach (var loadCombinationLoadCase in GetLoadCombinationLoadCases(loadCombinationGuid))
            {
                // Only forces whose load case is in the combination are visited, so the Guid check
                // inside LoadCaseForce3D matches here and the coefficient is applied.
                foreach (var loadCaseForce in Forces.Where(x => x.GetLoadCaseGuid() == loadCombinationLoadCase.LoadCase))
                {
                    force.Force.Add(loadCaseForce.GetForce(loadCombinationLoadCase));
                    force.Moment.Add(loadCaseForce.GetMoment(loadCombinationLoadCase));
                }
            }

            // Support forces belong to a whole combination and are added without a coefficient.
            foreach (var loadCaseForce in loadCombinationSupportForces.Where(x => x.GetLoadCombinationGuid() == loadCombinationGuid))
            {
                force.Force.Add(loadCaseForce.GetForce());
                force.Moment.Add(loadCaseForce.GetMoment());
            }

            if (dimensionResults != null)
            {
                // Dimension results are subtracted. The combination Guid must be a key of the
                // stored dictionary, or the indexer throws KeyNotFoundException. Example: a scaled
                // load-case force (0, 0, 13.5), support force (0, 0, 0) and dimension result (0,
                // 0, 2) give (0, 0, 11.5).
                force.Add(dimensionResults[loadCombinationGuid].DeepCopy().Scale(-1));
            }

            return force;
        }

        public LoadCombinationForce3D AddForce(LoadCaseForce3D loadCaseForce)
        {
            Forces.Add(loadCaseForce);
            return this;
        }

        public LoadCombinationForce3D AddSupportForce(LoadCombinationSupportForce3D loadCaseForce)
        {
            loadCombinationSupportForces.Add(loadCaseForce);
            return this;
        }

        public LoadCombinationForce3D AddSupportForce(Dictionary<Guid, Forces3D> loadCaseForce)
        {
            // The first dictionary is stored by reference. Later dictionaries are added key by key
            // into the stored entries, so every key they contain must already be present or the
            // indexer throws.
            if (dimensionResults == null)
            {
                dimensionResults = loadCaseForce;
            }
            else
            {
                foreach (var loadCase in loadCaseForce.Keys)
                {
                    dimensionResults[loadCase].Add(loadCaseForce[loadCase]);
                }
            }

            return this;
        }

        private IEnumerable<ILoadCombinationLoadCase> GetLoadCombinationLoadCases(Guid loadCombinationGuid)
        {
            return unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid);
        }
    }
}
