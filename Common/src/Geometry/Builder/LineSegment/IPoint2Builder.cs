/*
 * Second step of a 2D segment: Point2 returns the finished LineSegment2D.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineSegment
{
  public interface IPoint2Builder : IFluentInterface
  {
    LineSegment2D Point2(double x, double y);
    LineSegment2D Point2(Point2D point);
  }
}
