/*
 * Builds a canvas path from chained commands; each returns the path builder, except Set, which
 * moves on to shape styling. Circle, Arc and Symbol open nested step builders that force their
 * arguments in order.
 */
using FluentPDF.Canvas.Shape.Path.Arc;
using FluentPDF.Canvas.Shape.Path.Circle;
using FluentPDF.Canvas.Shape.Path.Symbol;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path
{
    public interface IPathBuilder : IActionBuilder<IPathBuilder>, ICanvasObjectBuild<IPathBuilder>, IZindex<IPathBuilder>,
        ISetObjectReference<IPathBuilder>, IGroupName<IPathBuilder>
    {
        IPathBuilder MoveTo(double x, double y);

        IPathBuilder LineTo(double x, double y);

        IPathBuilder CurveFromTo(double x1, double y1, double x3, double y3);

        IPathBuilder CurveTo(double x1, double y1, double x2, double y2, double x3, double y3);

        IPathBuilder CurveTo(double x2, double y2, double x3, double y3);

        ICenterBuilder<IRadiusBuilder<IPathBuilder>> Circle();

        /// <summary>
        /// The order is centre, radius, start angle and end angle, then control returns to this
        /// builder.
        /// </summary>
        ICenterBuilder<IRadiusBuilder<IStartAngle>> Arc();

        ISymbolBuilder<ICenterBuilder<ISizeBuilder<IPathBuilder>>> Symbol();

        IPathBuilder Close();

        IShapeStyleBuilder Set();

     }
}
