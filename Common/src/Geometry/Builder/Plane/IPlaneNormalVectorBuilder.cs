using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Plane
{
  /// <summary>
  /// Interface method for building a plane
  /// </summary>
  public interface IPlaneNormalVectorBuilder : IFluentInterface
  {
    /// <summary>
    /// Second step, reached only after PointOnPlane. Each overload here ends the chain and returns
    /// the Plane.
    /// </summary>
    Geometry.Plane NormalVector(double x, double y, double z);
    Geometry.Plane NormalVector(Point3D normalVector);
    
    /// <summary>
    /// Get plane from the given quaternion where the forward vector of the quaternion becomes the normal vector of plane.
    /// </summary>
    /// <param name="quaternion"></param>
    /// <returns></returns>
    Geometry.Plane ForwardVectorAsNormalVector(Quaternion quaternion);
  }
}
