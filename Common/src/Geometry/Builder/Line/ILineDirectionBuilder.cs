using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Line
{
  /// <summary>
  /// Interface method from the <see cref="IDirection2DBuilder{TBuilder}"/>
  /// When specified it is possible to define Endpoint and Direction.
  /// </summary>
  public interface ILineDirectionBuilder : IDirection2DBuilder<Line2D>
  {
    /// <summary>
    /// Takes doubles as an input for setting the end point of the line.
    /// </summary>
    /// <param name="x">X coordinate double value.</param>
    /// <param name="y">Y coordinate double value</param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    /// <returns>A <see cref="Line2D"/></returns>
    Line2D EndPoint(double x, double y);

    /// <summary>
    /// Takes a Point2D as an input for setting the end point of the line.
    /// </summary>
    /// <param name="endPoint"></param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    /// <returns>A <see cref="Line2D"/></returns>
    Line2D EndPoint(Point2D endPoint);
  }
}
