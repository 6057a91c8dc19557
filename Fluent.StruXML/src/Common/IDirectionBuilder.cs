/*
 * Fluent step that takes a direction as x, y and z components.
 */
namespace Fluent.StruXML.Common
{
    public interface IDirectionBuilder<out TBuilder>
    {
        TBuilder Direction(double x, double y, double z);
    }
}
