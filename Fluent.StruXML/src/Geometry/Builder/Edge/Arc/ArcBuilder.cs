/*
 * Builds one arc edge in a fixed call order. Center creates the edge with its center as the only
 * point, Radius and StartAngle fill it in, and EndAngle stores the last angle, appends the edge to
 * the shared contour and hands over to an EdgeConnectionBuilder. One instance serves every step
 * because it implements each step interface and returns itself.
 */
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Contour;

namespace Fluent.StruXML.Geometry.Builder.Edge.Arc
{
    public class ArcBuilder<TBuilder> : IArcBuilder<TBuilder>,
        ICenterBuilder<IRadiusBuilder<IStartAngleBuilder<IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>>>>,
        IRadiusBuilder<IStartAngleBuilder<IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>>>,
        IStartAngleBuilder<IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>>,
        IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>
    {
        private readonly IContourBuilder<TBuilder> contourBuilder;
        private readonly StruXML.Geometry.Contour.Contour contour;
        /// <summary>
        /// Stays null until Center runs; Radius, StartAngle and EndAngle all dereference it, so
        /// Center has to come first, which the step return types require.
        /// </summary>
        private StruXML.Geometry.Contour.Edge edge;

        public ArcBuilder(IContourBuilder<TBuilder> contourBuilder, StruXML.Geometry.Contour.Contour contour)
        {
            this.contourBuilder = contourBuilder;
            this.contour = contour;
        }

        public IRadiusBuilder<IStartAngleBuilder<IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>>> Center(double x, double y)
        {
            edge = new StruXML.Geometry.Contour.Edge
            {
                EdgeType = EdgeType.Arc,
            };

            edge.Points.Add(new Point2D(x, y));
            return this;
        }

        public IStartAngleBuilder<IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>> Radius(double radius)
        {
            edge.Radius = radius;
            return this;
        }

        public IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>> StartAngle(double startAngle)
        {
            edge.StartAngle = startAngle;
            return this;
        }

        public IEdgeConnectionBuilder<TBuilder> EndAngle(double endAngle)
        {
            edge.EndAngle = endAngle;
            // The arc enters the contour only at this point, so a chain abandoned before EndAngle
            // leaves the contour unchanged.
            contour.Edges.Add(edge);
            return new EdgeConnectionBuilder<TBuilder>(contourBuilder, edge);
        }
    }
}
