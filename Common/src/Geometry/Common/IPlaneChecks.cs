namespace Common.Geometry.Common
{
  /// <summary>
  /// Shared interface of different geometry on the same plane.
  /// </summary>
  public interface IPlaneChecks
  {
    /// <summary>
    /// Checks if the geometry is on the same plane as a given plane. Notice there is a default tolerance of 6.
    /// </summary>
    /// <param name="plane"></param>
    /// <returns></returns>
    bool IsOnPlane(Plane plane);

    /// <summary>
    /// Checks if the geometry is on the same plane as a given plane.
    /// </summary>
    /// <param name="plane">The base geometry plane.</param>
    /// <param name="decimalTolerance">Decimal tolerance of both plane and geometry.</param>
    /// <returns></returns>
    bool IsOnPlane(Plane plane, int decimalTolerance);
  }
}
