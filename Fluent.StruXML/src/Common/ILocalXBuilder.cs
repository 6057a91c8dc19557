/*
 * Fluent step that sets a local x-axis from three components.
 */
namespace Fluent.StruXML.Common
{
    public interface ILocalXBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetLocalX(double x, double y, double z);
    }
}
