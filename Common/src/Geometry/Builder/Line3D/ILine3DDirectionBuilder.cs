using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Line3D
{
  /// <summary>
  /// Interface method from the <see cref="Builder.Common.IStart3DPointBuilder{TBuilder}"/>
  /// When specified it is possible to define Endpoint and Direction.
  /// </summary>
  public interface ILine3DDirectionBuilder : IFluentInterface
  {
    /// <summary>
    /// Takes doubles as an input for setting the end point of the line.
    /// </summary>
    /// <param name="x">X coordinate double value.</param>
    /// <param name="y">Y coordinate double value</param>
    /// <param name="z">Z coordinate double value</param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    Geometry.Line3D EndPoint(double x, double y, double z);

    /// <summary>
    /// Takes a Point3D as an input for setting the end point of the line.
    /// </summary>
    /// <param name="endPoint"></param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    Geometry.Line3D EndPoint(Point3D endPoint);

    /// <summary>
    /// Takes doubles as an input for setting the direction.
    /// </summary>
    /// <param name="x">X coordinate double value.</param>
    /// <param name="y">Y coordinate double value.</param>
    /// <param name="z">Z coordinate double value.</param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    Geometry.Line3D Direction(double x, double y, double z);

    /// <summary>
    /// Takes a Point3D as an input for setting the direction.
    /// </summary>
    /// <param name="direction"></param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    Geometry.Line3D Direction(Point3D direction);
  }
}
