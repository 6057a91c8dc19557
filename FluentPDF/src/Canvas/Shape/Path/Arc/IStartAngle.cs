/*
 * Arc step after the radius: the start angle must precede the end angle.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Arc
{
    public interface IStartAngle : IFluentInterface
    {
        IEndAngle StartAngle(double angle);
    }
}
