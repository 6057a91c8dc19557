/*
 * Takes a start value and returns the next builder in the chain.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure.Common
{
    public interface IStartValueBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder StartValue(double value);
    }
}
