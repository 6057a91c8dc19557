/*
 * Final stage of every edge chain. It writes the connection Guid and the start and end joined
 * flags straight onto the edge it was given. EdgeConnectionGuid, IsStartPointJoined and
 * IsEndPointJoined return this same instance, while BuildEdge and BuildEdgeConnection both return
 * the contour builder so further edges can be added.
 */
using System;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Contour;

namespace Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection
{
    public class EdgeConnectionBuilder<TBuilder> : IEdgeConnection<TBuilder>, IEdgeConnectionBuilder<TBuilder>, IEndPointBehavior<TBuilder>
    {
        private readonly IContourBuilder<TBuilder> contourBuilder;
        private readonly StruXML.Geometry.Contour.Edge edge;

        public EdgeConnectionBuilder(IContourBuilder<TBuilder> contourBuilder, StruXML.Geometry.Contour.Edge edge)
        {
            this.contourBuilder = contourBuilder;
            this.edge = edge;
        }

        public IEndPointBehavior<TBuilder> EdgeConnectionGuid(Guid edgeConnectionGuid)
        {
            // An empty Guid leaves whatever connection type the edge already had, and
            // Edge.IsEdgeConnection treats an empty value as no connection.
            if (edgeConnectionGuid == Guid.Empty)
            {
                return this;
            }

            edge.EdgeConnectionType = edgeConnectionGuid;
            return this;
        }

        public IContourBuilder<TBuilder> BuildEdge()
        {
            return contourBuilder;
        }

        public IEndPointBehavior<TBuilder> IsStartPointJoined(bool isStartPointJoined)
        {
            edge.IsStartPointJoined = isStartPointJoined;
            return this;
        }

        public IEndPointBehavior<TBuilder> IsEndPointJoined(bool isEndPointJoined)
        {
            edge.IsEndPointJoined = isEndPointJoined;
            return this;
        }

        public IContourBuilder<TBuilder> BuildEdgeConnection()
        {
            return contourBuilder;
        }
    }
}
