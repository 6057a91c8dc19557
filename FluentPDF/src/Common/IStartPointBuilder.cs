/*
 * Takes a start point as x and y and returns the next builder.
 */
namespace FluentPDF.Common
{
    public interface IStartPointBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder StartPoint(double x, double y);
    }
}
