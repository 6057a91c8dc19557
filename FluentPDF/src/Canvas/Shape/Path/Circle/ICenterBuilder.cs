/*
 * Takes a centre point as x and y, then returns the next builder.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Circle
{
    public interface ICenterBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Center(double x, double y);
    }
}
