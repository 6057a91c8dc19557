using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Plane
{
  /// <summary>
  /// Interface method for building a plane
  /// </summary>
  public interface IPointOnPlaneBuilder : IFluentInterface
  {
    /// <summary>
    /// The point is set first, and the normal vector then completes the plane.
    /// </summary>
    IPlaneNormalVectorBuilder PointOnPlane(double x, double y, double z);
    IPlaneNormalVectorBuilder PointOnPlane(Point3D point);
  }
}
