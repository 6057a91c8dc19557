/*
 * Point-support step taking the local y direction as x, y, z.
 */
namespace Fluent.StruXML.Supports.PointSupport
{
    public interface IYDirectionBuilder<out TBuilder>
    {
        TBuilder YDirection(double x, double y, double z);
    }
}
