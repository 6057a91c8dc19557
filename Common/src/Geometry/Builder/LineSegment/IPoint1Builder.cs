/*
 * First step of a 2D segment: Point1, then IPoint2Builder finishes it.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineSegment
{
  public interface IPoint1Builder : IFluentInterface
  {
    IPoint2Builder Point1(double x, double y);
    IPoint2Builder Point1(Point2D point);
  }
}
