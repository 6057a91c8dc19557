/*
 * Writes load combinations into the StruXML model with the load cases and factors stored for them
 * in the unit of work. AddReactionLoadCaseToLoadCombinations creates one extra permanent load case
 * per combination and returns a map from combination GUID to that case's GUID. When that map is
 * passed to AddLoadCombinations, each matching combination also gets its case with gamma factor 1.
 * Passing an empty map adds the combinations without any reaction case.
 */
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.UnitOfWork;
using DataStructureDimension.Enums;
using Fluent.StruXML;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.StruXML.Loads
{
    public class LoadCombinationStruXMLBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly IUnitOfWork unitOfWork;

        public LoadCombinationStruXMLBuilder(
            IFluentStruXML fluentStruXML,
            IUnitOfWork unitOfWork)
        {
            this.fluentStruXML = fluentStruXML;
            this.unitOfWork = unitOfWork;
        }

        public void AddLoadCombinations(IEnumerable<ILoadCombination> loadCombinations, 
            Dictionary<Guid, Guid> loadCasesReactions)
        {
            foreach (var loadCombination in loadCombinations)
            {
                var loadCombinationWithLoadCases = fluentStruXML.AddLoadCombination()
                    .SetGuid(loadCombination.Guid)
                    .SetName(loadCombination.Name)
                    .Type(ConvertLoadCombinationType(loadCombination.LoadCombinationType));


                var loadCasesInLoadCombination = unitOfWork
                    .LoadCombinationLoadCaseRepository
                    .GetAllLoadCasesInLoadCombination(loadCombination.Guid);

                // Each stored link is resolved to its load case through the repository. The case
                // is added with the link's coefficient as its gamma factor, in the order the
                // repository returns the links.
                foreach (var loadCombinationLoadCase in loadCasesInLoadCombination)
                {
                    var loadCase = unitOfWork.LoadCaseRepository
                        .Get(loadCombinationLoadCase.LoadCase);

                    loadCombinationWithLoadCases = loadCombinationWithLoadCases
                        .AddLoadCase(loadCase.Guid)
                        .GammaFactor(loadCombinationLoadCase.Coefficient);
                }

                // TryGetValue leaves loadCaseGuid as Guid.Empty when the combination has no entry.
                // The Empty test therefore skips combinations missing from the map as well as an
                // empty map.
                loadCasesReactions.TryGetValue(loadCombination.Guid, out var loadCaseGuid);
                if (loadCasesReactions.Any() && loadCaseGuid != Guid.Empty)
                {
                    loadCombinationWithLoadCases.AddLoadCase(loadCaseGuid).GammaFactor(1);
                }
            }
        }

        /// <summary>
        /// Each combination gets a fresh random GUID and a load case named after it; a combination
        /// named ULS 1 yields Reactions - ULS 1. Dictionary.Add throws ArgumentException if two
        /// combinations share a GUID.
        /// </summary>
        public Dictionary<Guid, Guid> AddReactionLoadCaseToLoadCombinations(IEnumerable<ILoadCombination> loadCombinations)
        {
            var loadCasesReactions = new Dictionary<Guid, Guid>();

            foreach (var loadCombination in loadCombinations)
            {
                var loadCaseGuid = Guid.NewGuid();

                fluentStruXML.AddLoadCase()
                    .SetGuid(loadCaseGuid)
                    .SetName($"Reactions - {loadCombination.Name}")
                    .SetLoadCaseType(global::Fluent.StruXML.Loads.LoadCase.LoadCaseType.Permanent)
                    .DurationClass(Loadcasedurationtype.Permanent)
                    .Build();

                loadCasesReactions.Add(loadCombination.Guid, loadCaseGuid);
            }

            return loadCasesReactions;
        }

        /// <summary>
        /// Six combination types map to their StruXML counterparts; any other value falls back to
        /// Characteristic_SLS.
        /// </summary>
        private Loadcombtype ConvertLoadCombinationType(LoadCombinationType loadCombinationLoadCombinationType)
        {
            switch (loadCombinationLoadCombinationType)
            {
                case LoadCombinationType.Ultimate:
                    return Loadcombtype.Fundamental_ULS;
                case LoadCombinationType.Accident:
                    return Loadcombtype.Accidental_ULS;
                case LoadCombinationType.AccidentSeismic:
                    return Loadcombtype.Earthquake_ULS;
                case LoadCombinationType.Characteristic:
                    return Loadcombtype.Characteristic_SLS;
                case LoadCombinationType.Frequent:
                    return Loadcombtype.Frequent_SLS;
                case LoadCombinationType.QuasiPermanent:
                    return Loadcombtype.Quasipermanent_SLS;
                default:
                    return Loadcombtype.Characteristic_SLS;
            }
        }
    }
}
