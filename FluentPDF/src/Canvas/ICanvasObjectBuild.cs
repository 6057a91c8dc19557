using FluentPDF.Common;

namespace FluentPDF.Canvas
{
    /// <summary>
    /// Marks a builder whose result is an object on the canvas.
    /// </summary>
    public interface ICanvasObjectBuild<out TBuilder> : IFluentInterface
    {
    }
}
