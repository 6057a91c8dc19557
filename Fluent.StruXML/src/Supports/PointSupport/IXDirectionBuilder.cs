/*
 * Point-support step taking the local x direction as x, y, z.
 */
namespace Fluent.StruXML.Supports.PointSupport
{
    public interface IXDirectionBuilder<out TBuilder>
    {
        TBuilder XDirection(double x, double y, double z);
    }
}
