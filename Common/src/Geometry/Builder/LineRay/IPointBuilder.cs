/*
 * First step of building a LineRay: a point, then a direction through IDirection2DBuilder.
 */
using Common.Geometry.Builder.Line;
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.LineRay
{
  public interface IPointBuilder : IFluentInterface
  {
    IDirection2DBuilder<Geometry.LineRay> Point(double x, double y);
    IDirection2DBuilder<Geometry.LineRay> Point(Point2D point);
  }
}
