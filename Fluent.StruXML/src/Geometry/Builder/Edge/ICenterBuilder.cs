/*
 * Fluent step that takes an edge's center as local 2D coordinates.
 */
namespace Fluent.StruXML.Geometry.Builder.Edge
{
    public interface ICenterBuilder<out TBuilder>
    {
        TBuilder Center(double x, double y);
    }
}
