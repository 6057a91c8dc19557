/*
 * Takes an end value and returns the next builder in the chain.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure.Common
{
    public  interface IEndValueBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder EndValue(double value);
    }
}
