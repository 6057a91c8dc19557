/*
 * Sets the horizontal alignment and returns the next builder.
 */
using FluentPDF.Enum;

namespace FluentPDF.Common
{
    public  interface IHorizontalAlignmentBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder HorizontalAlignment(HorizontalAlignment horizontalAlignment);
    }
}
