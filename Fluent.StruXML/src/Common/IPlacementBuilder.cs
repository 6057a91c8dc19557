/*
 * Fluent step that sets a placement from x, y and z coordinates.
 */
namespace Fluent.StruXML.Common
{
    public interface IPlacementBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetPlacement(double x, double y, double z);
    }
}
