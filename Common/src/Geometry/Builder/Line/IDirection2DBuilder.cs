using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Line
{
  /// <summary>
  /// The building methods of the direction of the line.
  /// </summary>
  public interface IDirection2DBuilder<out TBuilder> : IFluentInterface
  {
    /// <summary>
    /// Takes doubles as an input for setting the direction.
    /// </summary>
    /// <param name="x">X coordinate double value.</param>
    /// <param name="y">Y coordinate double value</param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    /// <returns>The facade TBuilder with the corresponding method options.</returns>
    TBuilder Direction(double x, double y);

    /// <summary>
    /// Takes a Point2D as an input for setting the direction.
    /// </summary>
    /// <param name="direction"></param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    /// <returns>The facade TBuilder with the corresponding method options.</returns>
    TBuilder Direction(Point2D direction);
  }
}
