/*
 * Text overloads take nothing, a string or a double, each returning TBuilder.
 */
using FluentPDF.Common;

namespace FluentPDF.Text.Regular
{
    public interface ITextBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Text();
        TBuilder Text(string text);
        TBuilder Text(double value);
    }
}
