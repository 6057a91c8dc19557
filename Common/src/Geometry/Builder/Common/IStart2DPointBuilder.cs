using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Common
{
  /// <summary>
  /// The building methods of the start 2D point.
  /// </summary>
  public interface IStart2DPointBuilder<out TBuilder> : IFluentInterface
  {
    /// <summary>
    /// Sets the 2D start point of the geometry.
    /// </summary>
    /// <param name="x">X Coordinate double value.</param>
    /// <param name="y">Y Coordinate double value.</param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    /// <returns>The input object, which can vary depending on implementation.</returns>
    TBuilder StartPoint(double x, double y);

    /// <summary>
    /// Sets the 2D start point of the geometry.
    /// </summary>
    /// <param name="point">Takes a Point2D as the input to set the 2D start point.</param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    /// <returns>The input object, which can vary depending on implementation.</returns>
    TBuilder StartPoint(Point2D point);
  }
}
