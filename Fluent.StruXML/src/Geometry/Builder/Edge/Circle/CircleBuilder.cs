/*
 * Builds one circle edge in two steps. Center creates a circle edge that holds only its center
 * point. Radius stores the radius, appends the edge to the shared contour and returns an
 * EdgeConnectionBuilder for that edge.
 */
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Contour;

namespace Fluent.StruXML.Geometry.Builder.Edge.Circle
{
    public class CircleBuilder<TBuilder> : ICircleBuilder<TBuilder>, ICenterBuilder<IRadiusBuilder<IEdgeConnectionBuilder<TBuilder>>>, IRadiusBuilder<IEdgeConnectionBuilder<TBuilder>>
    {
        private readonly IContourBuilder<TBuilder> contourBuilder;
        private readonly StruXML.Geometry.Contour.Contour contour;

        /// <summary>
        /// Set by Center; Radius dereferences it, so it relies on Center having run first.
        /// </summary>
        private StruXML.Geometry.Contour.Edge edge;

        public CircleBuilder(IContourBuilder<TBuilder> contourBuilder, StruXML.Geometry.Contour.Contour contour)
        {
            this.contourBuilder = contourBuilder;
            this.contour = contour;
        }

        public IRadiusBuilder<IEdgeConnectionBuilder<TBuilder>> Center(double x, double y)
        {
            edge = new StruXML.Geometry.Contour.Edge
            {
                EdgeType = EdgeType.Circle,
            };

            edge.Points.Add(new Point2D(x, y));
            return this;
        }

        public IEdgeConnectionBuilder<TBuilder> Radius(double radius)
        {
            edge.Radius = radius;
            // The circle is appended only here, so a chain stopped after Center adds nothing to
            // the contour.
            contour.Edges.Add(edge);
            return new EdgeConnectionBuilder<TBuilder>(contourBuilder, edge);
        }
    }
}
