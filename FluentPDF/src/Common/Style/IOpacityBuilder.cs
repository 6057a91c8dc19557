/*
 * Fluent step taking a double opacity value and returning TBuilder for chaining.
 */
namespace FluentPDF.Common.Style
{
    public interface IOpacityBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Opacity(double opacity);
    }
}
