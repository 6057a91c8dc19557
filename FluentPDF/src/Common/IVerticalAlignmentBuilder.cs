/*
 * Sets the vertical alignment and returns the next builder.
 */
using FluentPDF.Enum;

namespace FluentPDF.Common
{
    public interface IVerticalAlignmentBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder VerticalAlignment(VerticalAlignment verticalAlignment);
    }
}
