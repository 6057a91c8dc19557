/*
 * Builds one straight edge from two local 2D points. StartPoint creates a line edge holding the
 * first point and appends it to the shared contour at once. EndPoint then adds the second point
 * and hands over to an EdgeConnectionBuilder.
 */
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Contour;

namespace Fluent.StruXML.Geometry.Builder.Edge.Line
{
    public class LineBuilder<TBuilder> : ILineBuilder<TBuilder>, IStartPointBuilder<TBuilder>, IEndPointBuilder<TBuilder>
    {
        private readonly IContourBuilder<TBuilder> contourBuilder;
        private readonly StruXML.Geometry.Contour.Contour contour;
        private StruXML.Geometry.Contour.Edge edge;

        public LineBuilder(IContourBuilder<TBuilder> contourBuilder, StruXML.Geometry.Contour.Contour contour)
        {
            this.contourBuilder = contourBuilder;
            this.contour = contour;
        }

        public IEndPointBuilder<TBuilder> StartPoint(double x, double y)
        {
            edge = new StruXML.Geometry.Contour.Edge
            {
                EdgeType = EdgeType.Line,
            };

            edge.Points.Add(new Point2D(x, y));
            // Unlike arcs and circles, the line is added before its end point exists, so the
            // contour holds a one-point line until EndPoint runs.
            contour.Edges.Add(edge);
            return this;
        }

        public IEdgeConnectionBuilder<TBuilder> EndPoint(double x, double y)
        {
            edge.Points.Add(new Point2D(x, y));
            return new EdgeConnectionBuilder<TBuilder>(contourBuilder, edge);
        }
    }
}
