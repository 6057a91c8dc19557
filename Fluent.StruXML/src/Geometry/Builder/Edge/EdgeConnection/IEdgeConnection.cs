namespace Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection
{
    /// <summary>
    /// Marks the builder of an edge's connection steps; EdgeConnectionBuilder lists the steps it takes.
    /// </summary>
    public interface IEdgeConnection<out TBuilder>
    {
    }
}
