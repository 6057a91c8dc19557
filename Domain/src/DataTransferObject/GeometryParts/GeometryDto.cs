/*
 * A shape made of one outer contour plus any number of hole contours.
 */
using System.Collections.Generic;

namespace Domain.DataTransferObject.GeometryParts
{
    public class GeometryDto
    {
        public ContourDto OuterGeometry { get; set; }
        public IEnumerable<ContourDto> Holes { get; set; }
    }
}
