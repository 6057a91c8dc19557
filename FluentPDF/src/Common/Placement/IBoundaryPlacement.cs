/*
 * Places an item inside or outside the graph boundary at a LocationRectangle position, returning T
 * to continue.
 */
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Common.Placement
{
    public interface IBoundaryPlacement<out T> : IFluentInterface
    {
        // position relative to bounding box
        T InsideGraphBoundary(LocationRectangle location);
        T OutsideGraphBoundary(LocationRectangle location);
    }
}
