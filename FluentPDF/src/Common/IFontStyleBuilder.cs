/*
 * Sets the font color and size, each returning TBuilder for chaining.
 */
using FluentPDF.Enum;

namespace FluentPDF.Common
{
    public  interface IFontStyleBuilder<out TBuilder> 
    {
        TBuilder Color(Color color);

        TBuilder FontSize(double fontSize);
    }
}
