/*
 * Finds anchorage utilizations in three kinds: overall maximum, tension and compression. Each kind
 * comes in the same shapes: the anchorage with the highest value over all load combinations, and
 * the load combination that gives one anchorage its highest value. There is also the highest value
 * among anchorages within one combination, the value over all combinations for one or many
 * anchorages, and the single value for one anchorage in one combination.
 */
using System;
using System.Collections.Generic;

namespace Domain.Services.Bar.Anchorage
{
    public interface IAnchorageCapacityUtilizationManager
    {
        /// <summary>
        /// These return the anchorage itself, not its utilization value.
        /// </summary>
        IAnchorage AnchorageMaximumUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages);
        IAnchorage AnchorageMaximumTensionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages);
        IAnchorage AnchorageMaximumCompressionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages);

        /// <summary>
        /// These return the Guid of a load combination, not a utilization.
        /// </summary>
        Guid GetMaximumUtilizationLoadCombination(IAnchorage anchorage);
        Guid GetMaximumCompressionUtilizationLoadCombination(IAnchorage anchorage);
        Guid GetMaximumTensionUtilizationLoadCombination(IAnchorage anchorage);

        double MaximumUtilizationInLoadCombination(IEnumerable<IAnchorage> anchorages, Guid loadCombinationGuid);
        double MaximumTensionUtilizationInLoadCombination(IEnumerable<IAnchorage> anchorages, Guid loadCombinationGuid);
        double MaximumCompressionUtilizationInLoadCombination(IEnumerable<IAnchorage> anchorages, Guid loadCombinationGuid);

        double MaximumUtilizationAllLoadCombinations(IAnchorage anchorage);
        double MaximumUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages);
        double TensionUtilizationAllLoadCombinations(IAnchorage anchorage);
        double TensionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages);
        double CompressionUtilizationAllLoadCombinations(IAnchorage anchorage);
        double CompressionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages);

        double Maximum(IAnchorage anchorage, Guid loadCombinationGuid);
        double Compression(IAnchorage anchorage, Guid loadCombinationGuid);
        double Tension(IAnchorage anchorage, Guid loadCombinationGuid);
    }
}
