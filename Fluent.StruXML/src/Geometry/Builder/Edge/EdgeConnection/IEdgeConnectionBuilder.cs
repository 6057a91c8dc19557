/*
 * First step after an edge's geometry: either set a connection Guid, or return directly to the
 * contour builder.
 */
using System;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Contour;

namespace Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection
{
    public interface IEdgeConnectionBuilder<out TBuilder>
    {
        IEndPointBehavior<TBuilder> EdgeConnectionGuid(Guid edgeConnectionGuid);
        IContourBuilder<TBuilder> BuildEdge();
    }
}
