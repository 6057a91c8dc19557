/*
 * Top-level entry to edge connection utilization. It gives maximum values overall or per load
 * combination and the worst combination for an element, each with a NoDetach variant. Separate
 * managers for compression, tension and shear are exposed for finer queries.
 */
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using System;
using System.Collections.Generic;

namespace Domain.Services.EdgeConnectionReactions
{
    public interface IDesignEdgeConnectionCapacityUtilizationManager
    {
        double GetMaximumUtilization();
        double GetMaximumUtilization(Guid loadCombinationGuid);
        Guid GetMaximumUtilizationLoadCombination(Guid elementGuid);

        double GetMaximumUtilizationNoDetach();
        double GetMaximumUtilizationNoDetach(Guid loadCombinationGuid);
        double GetMaximumUtilizationNoDetach(Guid loadCombinationGuid, IEnumerable<Guid> elementGuids);
        Guid GetMaximumUtilizationLoadCombinationNoDetach(Guid elementGuid);

        IEdgeConnectionCapacityUtilizationManager GetCompression();
        IEdgeConnectionCapacityUtilizationManager GetTension();
        IShearEdgeConnectionCapacityUtilizationManager GetShear();
    }
}
