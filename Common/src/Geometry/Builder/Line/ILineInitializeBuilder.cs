using Common.Geometry.Builder.Common;
using Common.InversionOfControl.FluentAPI;
using System.Collections.Generic;

namespace Common.Geometry.Builder.Line
{
  /// <summary>
  /// Interface method from the <see cref="IStart2DPointBuilder{TBuilder}"/>
  /// When specified it is possible to define start points and amongst others fit a line to points.
  /// </summary>
  public interface ILineInitializeBuilder : IStart2DPointBuilder<ILineDirectionBuilder>
  {
    /// <summary>
    /// Fits a line from the given points using <see cref="Line2D.FittingLineFrom(IEnumerable{Point2D})"/>
    /// </summary>
    /// <param name="points"></param>
    /// <returns></returns>
    Line2D BestFittedLineToPoints(IEnumerable<Point2D> points);
  }
}
