namespace Common.Geometry
{
  /// <summary>
  /// Shared methods for general geometry
  /// </summary>
  public interface ICommonGeometry2D
  {
    /// <summary>
    /// Despite its name, this returns ILineRayIntersectionCount rather than a concrete 2D geometry.
    /// </summary>
    ILineRayIntersectionCount ConvertToGeometry2D();
  }
}
