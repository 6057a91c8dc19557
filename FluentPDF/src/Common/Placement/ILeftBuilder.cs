/*
 * Fluent step taking one double for the left value and returning TBuilder.
 */
namespace FluentPDF.Common.Placement
{
    public interface ILeftBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Left(double left);
    }
}
