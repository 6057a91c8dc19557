/*
 * Fluent step that takes the radius of an arc or circle edge.
 */
namespace Fluent.StruXML.Geometry.Builder.Edge
{
    public interface IRadiusBuilder<out TBuilder>
    {
        TBuilder Radius(double radius);
    }
}
