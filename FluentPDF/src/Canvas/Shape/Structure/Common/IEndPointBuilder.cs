/*
 * Takes an end point as x and y and returns the next builder.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure.Common
{
    public interface IEndPointBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder EndPoint(double x, double y);
    }
}
