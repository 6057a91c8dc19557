/*
 * Intersection and containment checks of a geometry against a BoundingBox2D.
 */
namespace Common.Geometry.Common
{
  public interface IBox2D
  {
    bool IsIntersecting(BoundingBox2D box);
    bool IsInsideBox(BoundingBox2D box);
  }
}
