/*
 * Second line step: the end point completes the line and then moves on to the edge connection
 * settings.
 */
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Contour;

namespace Fluent.StruXML.Geometry.Builder.Edge.Line
{
    public interface IEndPointBuilder<out TBuilder>
    {
        IEdgeConnectionBuilder<TBuilder> EndPoint(double x, double y);
    }
}
