/*
 * Fluent step that takes a location as x, y and z coordinates.
 */
namespace Fluent.StruXML.Common
{
    public interface ILocationBuilder<out TBuilder>
    {
        TBuilder Location(double x, double y, double z);
    }
}
