/*
 * Takes a value as an x, y pair and returns the next builder.
 */
namespace FluentPDF.Common
{
    public interface IValuePointBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Value(double x, double y);
    }
}
