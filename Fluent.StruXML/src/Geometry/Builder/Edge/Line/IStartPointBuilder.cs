/*
 * First line step: takes the start point, then returns the end point step.
 */
using Fluent.StruXML.Geometry.Contour;

namespace Fluent.StruXML.Geometry.Builder.Edge.Line
{
    public interface IStartPointBuilder<out TBuilder>
    {
        IEndPointBuilder<TBuilder> StartPoint(double x, double y);
    }
}
