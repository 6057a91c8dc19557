using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Common
{
  /// <summary>
  /// The building facade methods of the arc rotation.
  /// </summary>
  public interface IArcRotationBuilder : IStartAngleBuilder
  {
    /// <summary>
    /// The arc will be rotated in a clockwise direction from startPoint to endPoint.
    /// </summary>
    /// <returns>A building facade returning the IStartAngleBuilder</returns>
    IStartAngleBuilder Clockwise();

    /// <summary>
    /// The arc will be rotated in a counter clockwise direction from startPoint to endPoint.
    /// </summary>
    /// <returns>A building facade returning the IStartAngleBuilder</returns>
    IStartAngleBuilder CounterClockwise();
  }
}
