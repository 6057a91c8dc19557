/*
 * Chooses either the default arrow size or an explicit size, then returns TBuilder.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.ArrowTo
{
    public interface IArrowSizeBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder DefaultArrowSize();

        TBuilder SetArrowSize(double size);
    }
}
