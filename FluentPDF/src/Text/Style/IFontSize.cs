/*
 * Size is set from the FontSize enum or a double; both return TBuilder.
 */
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Text.Style
{
    public interface IFontSize<out TBuilder>: IFluentInterface
    {
        TBuilder Size(FontSize size);
        TBuilder Size(double fontSize);
    }
}
