/*
 * Utilization queries for one kind of edge connection force. They give the element with the
 * highest utilization, optionally limited to some or one load combination, and the worst
 * combination for an element. They also give the highest value, narrowed by a set of elements, one
 * element, a combination and a line index.
 */
using System;
using System.Collections.Generic;

namespace Domain.Services.EdgeConnectionReactions
{
    public interface IEdgeConnectionCapacityUtilizationManager
    {
        Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids);
        Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids);
        Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid);
        Guid GetMaximumUtilizationLoadCombination(Guid elementGuid);

        double GetMaximumUtilization(IEnumerable<Guid> elementGuids);
        double GetMaximumUtilization(Guid elementGuid);
        double GetMaximumUtilization(Guid elementGuid, Guid loadCombinationGuid);
        double GetMaximumUtilization(Guid elementGuid, Guid loadCombinationGuid, int lineIndex);
    }
}
