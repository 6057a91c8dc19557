/*
 * Takes a radius and returns the next builder in the chain.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Circle
{
    public interface IRadiusBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Radius(double inputRadius);
    }
}
