/*
 * Contract for adding line, circle and arc edges to a contour. The nested generic return types of
 * each Add method fix the order of steps in that edge's chain, and BuildContour hands control back
 * to the parent builder.
 */
using Fluent.StruXML.Geometry.Builder.Edge;
using Fluent.StruXML.Geometry.Builder.Edge.Circle;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Builder.Edge.Line;
using Fluent.StruXML.Geometry.Contour;

namespace Fluent.StruXML.Geometry.Builder.Contour
{
    public interface IContourBuilder<out TBuilder>
    {
        IStartPointBuilder<TBuilder> AddLine();

        ICircleBuilder<TBuilder> AddCircle();

        ICenterBuilder<IRadiusBuilder<IStartAngleBuilder<IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>>>> AddArc();

        TBuilder BuildContour();
    }
}
