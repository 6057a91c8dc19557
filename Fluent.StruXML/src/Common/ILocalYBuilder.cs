/*
 * Fluent step that sets a local y-axis from three components.
 */
namespace Fluent.StruXML.Common
{
    public interface ILocalYBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetLocalY(double x, double y, double z);
    }
}
