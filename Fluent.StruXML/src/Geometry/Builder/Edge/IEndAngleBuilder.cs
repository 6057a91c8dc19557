/*
 * Fluent step that takes an arc's end angle, in radians.
 */
namespace Fluent.StruXML.Geometry.Builder.Edge
{
    public interface IEndAngleBuilder<out TBuilder>
    {
        TBuilder EndAngle(double endAngle);
    }
}
