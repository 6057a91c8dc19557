/*
 * A mark with geometry; slab, panel and fictitious shell marks build on it.
 */
using Domain.DataTransferObject.GeometryParts;
using Domain.DataTransferObject.Mark;

namespace Domain.DataTransferObject.Mark.Covers
{
    public class CoverMarkDto : ElementMarkDto
    {
        public GeometryDto Geometry { get; set; }
    }
}
