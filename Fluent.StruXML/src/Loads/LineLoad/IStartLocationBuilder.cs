/*
 * Line-load step taking the start location as x, y, z coordinates.
 */
namespace Fluent.StruXML.Loads.LineLoad
{
    public interface IStartLocationBuilder<out TBuilder>
    {
        TBuilder StartLocation(double x, double y, double z);
    }
}
