/*
 * Line-load step taking the end location as x, y, z coordinates.
 */
namespace Fluent.StruXML.Loads.LineLoad
{
    public interface IEndLocationBuilder<out TBuilder>
    {
        TBuilder EndLocation(double x, double y, double z);
    }
}
