using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Common
{
  /// <summary>
  /// Building facade for setting the start angle of the <see cref="Arc2D"/>
  /// </summary>
  public interface IStartAngleBuilder : IFluentInterface
  {
    /// <summary>
    /// Sets the startAngle of the <see cref="Arc2D"/>
    /// </summary>
    /// <param name="startAngle">The double value of a given startAngle.</param>
    /// <exception cref="System.ArgumentException">Throws argument exception, if the parameters are NaN or Infinity.</exception>
    /// <returns></returns>
    IEndAngleBuilder StartAngle(double startAngle);
  }
}
