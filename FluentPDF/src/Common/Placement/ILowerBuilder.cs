/*
 * Fluent step taking one double for the lower value and returning TBuilder.
 */
namespace FluentPDF.Common.Placement
{
    public interface ILowerBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Lower(double left);
    }
}
