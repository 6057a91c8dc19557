namespace Common.Geometry.Common
{
  //Shared interface for global transformation of local objects, where local objects are placed relative to others.
  public interface IGlobalTransformation<out T>
  {
    /// <summary>
    /// The rotation is given as a quaternion and the offset as a placement point.
    /// </summary>
    T TransformLocalToGlobal(Quaternion quaternion, Point3D placement);
  }
}
