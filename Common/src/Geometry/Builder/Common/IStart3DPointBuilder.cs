using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Common
{
  /// <summary>
  /// The building methods of the start 3D point.
  /// </summary>
  public interface IStart3DPointBuilder<out TBuilder> : IFluentInterface
  {
    /// <summary>
    /// Sets the 3D start point of the geometry.
    /// </summary>
    /// <param name="x">X Coordinate double value.</param>
    /// <param name="y">Y Coordinate double value.</param>
    /// <param name="z">Z Coordinate double value.</param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    /// <returns>TBuilder object, which differs from where it is implemented.</returns>
    TBuilder StartPoint(double x, double y, double z);

    /// <summary>
    /// Sets the 3D start point of the geometry.
    /// </summary>
    /// <param name="point">Takes a Point3D as the input to set the 3D start point.</param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    /// <returns>TBuilder object, which differs from where it is implemented.</returns>
    TBuilder StartPoint(Point3D point);
  }
}
