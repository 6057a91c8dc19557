/*
 * First step of a 3D segment: Point1 from coordinates or a Point3D, then IPoint23DBuilder.
 */
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineSegment3D
{
  public interface IPoint13DBuilder : IFluentInterface
  {
    IPoint23DBuilder Point1(double x, double y, double z);
    IPoint23DBuilder Point1(Point3D point);
  }
}
