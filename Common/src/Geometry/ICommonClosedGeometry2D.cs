using Common.Geometry.LineRayCalculations;

namespace Common.Geometry
{
  /// <summary>
  /// Common methods for all closed geometry2D.
  /// </summary>
  public interface ICommonClosedGeometry2D {
    /// <summary>
    /// Is equal to the closed geometry used.
    /// </summary>
    /// <returns></returns>
    ILineRayGeometry LineRayOperations();
  }
}
