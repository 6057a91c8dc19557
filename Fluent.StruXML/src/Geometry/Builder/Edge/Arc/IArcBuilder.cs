/*
 * Names the arc step chain: center, radius, start angle, end angle, then edge connection.
 */
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;

namespace Fluent.StruXML.Geometry.Builder.Edge.Arc
{
    public interface IArcBuilder<out TBuilder> : ICenterBuilder<IRadiusBuilder<IStartAngleBuilder<
        IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>>>>
    {
    }
}
