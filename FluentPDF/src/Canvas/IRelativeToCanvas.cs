/*
 * Adds canvas-relative placement to page placement; both return the next builder for chaining.
 */
using FluentPDF.Common;
using FluentPDF.Common.Placement;

namespace FluentPDF.Canvas
{
    public interface IRelativeToCanvas<out TBuilder, out THereAtBuilder> : IRelativeToPage<TBuilder, THereAtBuilder>, IFluentInterface
    {
        TBuilder RelativeToCanvas(double x, double y);
    }
}
