/*
 * Holds one list of straight segments for each axis, each segment being a LineDistributionDto.
 */
using System.Collections.Generic;

namespace Domain.DataTransferObject.DimensionResult
{
    public class ForceDistributionDto
    {
        public List<LineDistributionDto> X { get; set; }
        public List<LineDistributionDto> Y { get; set; }
        public List<LineDistributionDto> Z { get; set; }
    }
}
