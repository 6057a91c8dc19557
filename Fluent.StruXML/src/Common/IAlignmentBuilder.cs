/*
 * Fluent step choosing top, center or bottom alignment, then returning the next builder.
 */
namespace Fluent.StruXML.Common
{
    public interface IAlignmentBuilder<out TBuilder> : IFluentInterface 
    {
        TBuilder Top();
        TBuilder Center();
        TBuilder Bottom();
    }
}
