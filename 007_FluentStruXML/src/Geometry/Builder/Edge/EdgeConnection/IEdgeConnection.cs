namespace Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection
{
    /// <summary>
    /// Every step after an edge's geometry: the connection guid, the joined end points, then back
    /// to the contour.
    /// </summary>
    public interface IEdgeConnection<out TBuilder> : IEdgeConnectionBuilder<TBuilder>, IEndPointBehavior<TBuilder>
    {
    }
}
