/*
 * Reads truss forces by truss Guid: the force in one load combination, and absolute maxima
 * overall, in compression or in tension, either across all combinations or within one.
 */
using System;

namespace Domain.Services.Bar.Truss
{
    public interface ITrussForce
    {
        double GetForce(Guid trussGuid, Guid loadCombinationGuid);
        double GetAbsoluteMaximum(Guid trussGuid);
        double GetAbsoluteMaximum(Guid trussGuid, Guid loadCombinationGuid);
        double GetAbsoluteMaximumCompressionForce(Guid trussGuid);
        double GetAbsoluteMaximumCompressionForce(Guid trussGuid, Guid loadCombinationGuid);
        double GetAbsoluteMaximumTensionForce(Guid trussGuid);
        double GetAbsoluteMaximumTensionForce(Guid trussGuid, Guid loadCombinationGuid);
    }
}
