/*
 * Returns a single double, the object's absolute force.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure.Force
{
    public interface IAbsoluteForce : IFluentInterface
    {
        double AbsoluteForce();
    }
}
