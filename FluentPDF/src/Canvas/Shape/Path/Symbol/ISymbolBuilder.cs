/*
 * Picks one of eight symbol shapes, each returning TBuilder; the inherited centre and size steps
 * can be called without a shape and lead straight to IPathBuilder.
 */
using FluentPDF.Canvas.Shape.Path.Circle;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    public interface ISymbolBuilder<out TBuilder> : ICenterBuilder<ISizeBuilder<IPathBuilder>>, ISizeBuilder<IPathBuilder>
    {
        TBuilder Circle();

        TBuilder Diamond();

        TBuilder Plus();

        TBuilder Square();

        TBuilder Star();

        TBuilder Triangle();

        TBuilder TriangleDown();

        TBuilder Cross();
    }
}
