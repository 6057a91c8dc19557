/*
 * Sets a Color value and returns the next builder.
 */
using FluentPDF.Enum;

namespace FluentPDF.Common
{
   public interface IColorBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Color(Color color);
    }
}
