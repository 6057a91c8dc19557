/*
 * Distributed force and moment results along one line of an element for one load combination.
 * Resultants and resultant moments are queried per ForceType, either over the whole line or
 * between two positions.
 */
using Domain.DataTransferObject.Enums;
using System;
using System.Collections.Generic;

namespace Domain.Models.Dimension.DimensionResult;

public interface IDimensionResult : IModel
{
    Guid LoadCombinationGuid { get; set; }
    Guid ElementGuid { get; set; }
    /// <summary>
    /// Together with ElementGuid and LoadCombinationGuid, this picks out which line of the element
    /// the result describes.
    /// </summary>
    int LineIndex { get; set; }
    IForceDistribution ForceDistribution { get; set; }
    IForceDistribution MomentDistribution { get; set; }
    double Length { get; set; }
    bool MovingLocal { get; set; }
    int ResultCount();
    double GetResultant(ForceType forceType);
    double GetResultantBetweenPoints(ForceType forceType, double start, double end);
    double GetResultantMoment(ForceType forceType);
    double ResultantMomentBetweenPoints(ForceType forceType, double start, double end);
    /// <summary>
    /// Yields line distributions of the type that IForceDistribution's resultant methods take as
    /// their argument.
    /// </summary>
    IEnumerable<ILineDistribution> GetForceType(ForceType forceType);
}
