/*
 * Last arc step: the end angle returns control to the path builder.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Arc
{
    public interface IEndAngle : IFluentInterface
    {
        IPathBuilder EndAngle(double angle);
    }
}
