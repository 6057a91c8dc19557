namespace Common.Geometry.Common
{
  /// <summary>
  /// Marks a geometry whose place in 3D space can be checked, like IPlaneChecks for planes.
  /// </summary>
  public interface I3DLocationChecks
  {
  }
}
