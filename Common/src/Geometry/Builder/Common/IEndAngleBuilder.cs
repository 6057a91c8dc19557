using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Common
{
  /// <summary>
  /// Building facade for setting the end angle of the <see cref="Arc2D"/>
  /// </summary>
  public interface IEndAngleBuilder : IFluentInterface
  {
    /// <summary>
    /// Sets the endAngle of the <see cref="Arc2D"/>
    /// </summary>
    /// <param name="endAngle">The double value of a given endAngle.</param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    /// <returns></returns>
    Arc2D EndAngle(double endAngle);
  }
}
