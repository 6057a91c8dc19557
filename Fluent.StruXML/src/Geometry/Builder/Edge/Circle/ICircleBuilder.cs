/*
 * Names the circle step chain: center, radius, then edge connection.
 */
namespace Fluent.StruXML.Geometry.Builder.Edge.Circle
{
    public interface ICircleBuilder<out TBuilder> : ICenterBuilder<IRadiusBuilder<StruXML.Geometry.Builder.Edge.EdgeConnection.IEdgeConnectionBuilder<TBuilder>>>
    {
    }
}
