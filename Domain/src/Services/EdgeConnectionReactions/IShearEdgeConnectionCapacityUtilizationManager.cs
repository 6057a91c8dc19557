/*
 * Extends the edge connection utilization queries with shear pairs, each query having a NoDetach
 * form and a detach form. The pairs mirror the base shapes: the element with the highest
 * utilization over all, some or one load combination, and the worst combination for one element.
 * They also give the highest value for a set of elements, for one element, for one element in a
 * combination, and for one line of that element.
 */
using System;
using System.Collections.Generic;

namespace Domain.Services.EdgeConnectionReactions
{
    public interface IShearEdgeConnectionCapacityUtilizationManager : IEdgeConnectionCapacityUtilizationManager
    {
        Guid GetElementMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids);
        Guid GetElementMaximumDetachUtilization(IEnumerable<Guid> elementGuids);
        Guid GetElementMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids);
        Guid GetElementMaximumDetachUtilization(IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids);

        Guid GetElementMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid);
        Guid GetElementMaximumDetachUtilization(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid);

        Guid GetMaximumUtilizationLoadCombinationNoDetach(Guid elementGuid);
        Guid GetMaximumDetachUtilizationLoadCombination(Guid elementGuid);

        double GetMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids);
        double GetMaximumUtilizationDetach(IEnumerable<Guid> elementGuids);

        double GetMaximumUtilizationNoDetach(Guid elementGuid);
        double GetMaximumUtilizationDetach(Guid elementGuid);

        double GetMaximumUtilizationNoDetach(Guid elementGuid, Guid loadCombinationGuid);
        double GetMaximumUtilizationDetach(Guid elementGuid, Guid loadCombinationGuid);

        double GetMaximumUtilizationNoDetach(Guid elementGuid, Guid loadCombinationGuid, int lineIndex);
        double GetMaximumUtilizationDetach(Guid elementGuid, Guid loadCombinationGuid, int lineIndex);
    }
}
