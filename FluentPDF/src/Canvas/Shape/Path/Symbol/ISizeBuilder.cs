/*
 * Takes a symbol size and returns the next builder in the chain.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    public interface ISizeBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Size(double size);
    }
}
