/*
 * Takes one value and returns the next builder in the chain.
 */
namespace FluentPDF.Common
{
    public interface IValueBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Value(double value);
    }
}
