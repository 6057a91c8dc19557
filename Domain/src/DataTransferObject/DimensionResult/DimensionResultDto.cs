/*
 * Carries the force and moment distributions for one element, load combination and line index,
 * together with the line's length. ForceDistributionDto splits each distribution into X, Y and Z
 * lists.
 */
using System;

namespace Domain.DataTransferObject.DimensionResult
{
    public class DimensionResultDto
    {
        public Guid Guid { get; set; }
        public Guid LoadCombinationGuid { get; set; }
        public Guid ElementGuid { get; set; }
        public int LineIndex { get; set; }
        public ForceDistributionDto ForceDistribution { get; set; }
        public ForceDistributionDto MomentDistribution { get; set; }
        public double Length { get; set; }
        public bool MovingLocal { get; set; }
    }
}
