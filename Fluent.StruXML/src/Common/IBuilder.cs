/*
 * Fluent step whose Build call returns the builder type TBuilder.
 */
namespace Fluent.StruXML.Common
{
    public interface IBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Build();
    }
}
