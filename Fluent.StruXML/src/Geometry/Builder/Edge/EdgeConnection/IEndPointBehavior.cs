using Fluent.StruXML.Geometry.Builder.Contour;

namespace Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection
{
    public interface IEndPointBehavior<out TBuilder>
    {
        /// <summary>
        /// Defines wether the edge point is joined or not.
        ///    If a physical gap exist between two edges, select false.
        ///    If no physical gap exist between two edges, select true.
        /// </summary>
        IEndPointBehavior<TBuilder> IsStartPointJoined(bool isStartPointJoined);
        /// <summary>
        /// Same meaning as IsStartPointJoined, for the end point.
        /// </summary>
        IEndPointBehavior<TBuilder> IsEndPointJoined(bool isEndPointJoined);
        IContourBuilder<TBuilder> BuildEdgeConnection();
    }
}
