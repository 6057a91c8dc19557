/*
 * A slab mark with a 2D span direction added.
 */
using Domain.DataTransferObject.Mark.Slabs;
using Common.Geometry;

namespace Domain.DataTransferObject.Mark.Panels
{
    public class PanelMarkDto : SlabMarkDto
    {
        public Point2D SpanDirection { get; set; }
    }
}
