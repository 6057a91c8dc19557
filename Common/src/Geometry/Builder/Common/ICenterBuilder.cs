using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Common
{
  /// <summary>
  /// The building facade methods of the center point.
  /// </summary>
  public interface ICenterBuilder<out TBuilder> : IFluentInterface
  {
    /// <summary>
    /// Sets the center of the <see cref="TBuilder"></see>
    /// </summary>
    /// <param name="x">X Coordinate double value.</param>
    /// <param name="y">Y Coordinate double value.</param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    /// <returns>TBuilder object, which differs from where it is implemented.</returns>
    TBuilder Center(double x, double y);

    /// <summary>
    /// Sets the center of the <see cref="TBuilder"></see>
    /// </summary>
    /// <param name="center">Takes a Point2D as the input to set the center.</param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    /// <returns>TBuilder object, which differs from where it is implemented.</returns>
    TBuilder Center(Point2D center);
  }
}
