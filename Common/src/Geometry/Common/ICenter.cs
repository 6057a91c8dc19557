namespace Common.Geometry.Common
{
  /// <summary>
  /// Interface for getting the center point of a geometry.
  /// </summary>
  public interface ICenter<out T> where T : Point2D
  {
    /// <summary>
    /// Covariant T constrained to Point2D.
    /// </summary>
    T GetCenter();
  }
}
