/*
 * Fluent step that takes an arc's start angle, in radians.
 */
namespace Fluent.StruXML.Geometry.Builder.Edge
{
    public interface IStartAngleBuilder<out TBuilder>
    {
        TBuilder StartAngle(double startAngle);
    }
}
