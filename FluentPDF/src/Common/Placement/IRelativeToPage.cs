/*
 * Forks the chain: x and y lead to TBuilder, x alone to THereAtBuilder.
 */
namespace FluentPDF.Common.Placement
{
    public interface IRelativeToPage<out TBuilder, out THereAtBuilder> : IFluentInterface
    {
        TBuilder RelativeToPage(double x, double y);
        THereAtBuilder HereAt(double x);
    }
}
