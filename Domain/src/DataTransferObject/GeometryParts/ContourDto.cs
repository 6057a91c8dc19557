/*
 * A contour stored as a sequence of edges; GeometryDto uses it for outlines and holes.
 */
using System.Collections.Generic;

namespace Domain.DataTransferObject.GeometryParts
{
    public class ContourDto
    {
        public IEnumerable<EdgeDto> Edges { get; set; }
    }
}
