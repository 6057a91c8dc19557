/*
 * Sets the arrow target as x and y, then returns TBuilder.
 */
using FluentPDF.Common;

namespace FluentPDF.Table.Cell
{
    public interface IArrowToBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder ArrowTo(double x, double y);
    }
}
