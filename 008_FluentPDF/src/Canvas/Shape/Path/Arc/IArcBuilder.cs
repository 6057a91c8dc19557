using FluentPDF.Canvas.Shape.Path.Circle;

namespace FluentPDF.Canvas.Shape.Path.Arc
{
    /// <summary>
    /// An arc: centre, radius, start and end angle.
    /// </summary>
    public interface IArcBuilder : ICenterBuilder<IRadiusBuilder<IStartAngle>>
    {
    }
}
