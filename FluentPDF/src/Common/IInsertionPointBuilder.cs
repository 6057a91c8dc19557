/*
 * Takes an insertion point as x and y and returns the next builder.
 */
namespace FluentPDF.Common
{
    public interface IInsertionPointBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder InsertionPoint(double x, double y);
    }
}
