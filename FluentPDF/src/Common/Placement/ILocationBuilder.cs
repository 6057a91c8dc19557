/*
 * Parameterless fluent step returning TBuilder, the next stage of the chain.
 */
namespace FluentPDF.Common.Placement
{
    public interface ILocationBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Location();
    }
}
