/*
 * Adds edges to one shared Contour. Each Add method returns a new edge builder that holds this
 * builder and the same contour object. That edge builder writes its edge straight into the
 * contour, and its chain leads back here so more edges can be added.
 */
using Fluent.StruXML.Geometry.Builder.Edge;
using Fluent.StruXML.Geometry.Builder.Edge.Arc;
using Fluent.StruXML.Geometry.Builder.Edge.Circle;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Builder.Edge.Line;

namespace Fluent.StruXML.Geometry.Builder.Contour
{
    public class ContourBuilder<TBuilder> : IContourBuilder<TBuilder>
    {
        private readonly TBuilder builder;
        private readonly StruXML.Geometry.Contour.Contour contour;

        public ContourBuilder(TBuilder builder, StruXML.Geometry.Contour.Contour contour)
        {
            this.builder = builder;
            this.contour = contour;
        }

        public IStartPointBuilder<TBuilder> AddLine()
        {
            return new LineBuilder<TBuilder>(this, contour);
        }

        public ICircleBuilder<TBuilder> AddCircle()
        {
            return new CircleBuilder<TBuilder>(this, contour);
        }

        public ICenterBuilder<IRadiusBuilder<IStartAngleBuilder<IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>>>> AddArc()
        {
            return new ArcBuilder<TBuilder>(this, contour);
        }

        /// <summary>
        /// Ends the contour chain by returning the parent builder given to the constructor; the
        /// contour itself is left as the edge builders filled it.
        /// </summary>
        public TBuilder BuildContour()
        {
            return builder;
        }
    }
}
