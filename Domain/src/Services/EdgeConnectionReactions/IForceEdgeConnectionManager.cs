/*
 * Finds extreme edge connection loads for a force type, with ExtremumType choosing which extreme.
 * The scope narrows from all elements on a plane, optionally within one storey, to a set of
 * elements, one element, one element in a combination, and one line of that element. It also
 * extracts force distributions from a dimension result, finds the extreme of one result, and lists
 * maxima from a result list as IMaximumLoad records.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Services.Enum;
using System;
using System.Collections.Generic;

namespace Domain.Services.EdgeConnectionReactions
{
    public interface IForceEdgeConnectionManager
    {
        double ExtremumLoadOnPlane(ForceType forceType, ExtremumType extremumType, Common.Geometry.Plane plane);
        double ExtremumLoadOnPlane(ForceType forceType, ExtremumType extremumType, Common.Geometry.Plane plane, Guid storeyGuid);
        double ExtremumLoadOnElements(ForceType forceType, ExtremumType extremumType, IEnumerable<Guid> elementGuids);
        double ExtremumLoadOnElement(ForceType forceType, ExtremumType extremumType, Guid elementGuid);
        IList<IMaximumLoad> ExtremumLoad(ForceType forceType, ExtremumType extremumType, IList<IDimensionResult> result);
        double ExtremumLoadOnElementInLoadCombination(ForceType forceType, ExtremumType extremumType, Guid elementGuid, Guid loadCombinationGuid);
        double ExtremumLoadOnElementInLoadCombination(ForceType forceType, ExtremumType extremumType, Guid elementGuid, int lineIndex, Guid loadCombinationGuid);
        IEnumerable<ILineDistribution> GetForce(ForceType forceType, IDimensionResult dimensionResult);
        double GetDimensionLoadExtremum(ForceType forceType, ExtremumType extremumType, IDimensionResult dimensionResult);
    }
}
