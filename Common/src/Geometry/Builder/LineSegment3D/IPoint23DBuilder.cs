/*
 * Second step of a 3D segment: Point2 returns the finished LineSegment3D.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineSegment3D
{
  public interface IPoint23DBuilder : IFluentInterface
  {
    Geometry.LineSegment3D Point2(double x, double y, double z);
    Geometry.LineSegment3D Point2(Point3D point);
  }
}
