using System.Collections.Generic;
using Common.Geometry.LineRayCalculations;
using Common.Interfaces;
using Common.Interfaces.Geometry;

namespace Common.Geometry
{
  /// <summary>
  /// Interface for intersection counts, like:
  /// <list type="bullet">
  /// <item><see cref="Circle2D"/> with  <see cref="Line2D"/> or <see cref="LineRay"/></item>
  /// <item><see cref="Arc2D"/> with  <see cref="Line2D"/> or <see cref="LineRay"/></item>
  /// <item><see cref="Polygon2D"/> with  <see cref="Line2D"/> or <see cref="LineRay"/></item>
  /// <item><see cref="BoundingBox2D"/> with  <see cref="Line2D"/> or <see cref="LineRay"/></item>
  /// </list>
  /// Shared with all geometry that has:
  /// <list type="bullet">
  /// <item><see cref="Line2D"/> or <see cref="LineRay"/> intersections.</item>
  /// <item><see cref="IBox2DExtension"/> for getting bounding boxes and box methods, like isInsideBox, is intersecting them or not.</item>
  /// </list>
  /// </summary>
  public interface ILineRayIntersectionCount : IBox2DExtension
  {
    /// <summary>
    /// Returns the geometry as a LineRayCalculations object. 
    /// </summary>
    /// <returns></returns>
    ILineRayGeometry CreateGeometry();
    

    /// <summary>
    /// Get all the intersection points with geometry and a <see cref="LineRay"/> 
    /// </summary>
    /// <returns></returns>
    IToleranceBuilder<IList<Point2D>> GetIntersections(LineRay lineRay);

    /// <summary>
    /// Gets all the tangent points on the geometry, as seen from a specific direction.
    /// </summary>
    /// <param name="direction">The direction input.</param>
    /// <returns></returns>
    IEnumerable<Point2D> GetPointsSeenFromDirection(Point2D direction);

    /// <summary>
    /// Is the geometry parallel to a specific direction.
    /// </summary>
    /// <param name="direction">The direction.</param>
    /// <returns></returns>
    IToleranceBuilder<bool> IsParallel(Point2D direction);

    /// <summary>
    /// Returns the count of intersections between geometry and a <see cref="LineRay"/>
    /// </summary>
    /// <returns></returns>
    IToleranceBuilder<int> IntersectionCount(LineRay lineRay);
    
    /// <summary>
    /// Returns true if the point is on the geometry.
    /// <para>
    /// Uses double type for calculations and Math.Round for precision adjustments.
    /// </para>
    /// <para>Verify that this method is satisfactory for your geometry i.e. convergence.</para>
    /// </summary>
    /// <returns></returns>
    IToleranceBuilder<bool> IsOn(Point2D point);

    /// <summary>
    /// Is the line intersecting the geometry, using the default tolerance.
    /// </summary>
    bool IsIntersectingDefault(Line2D line2D);

    /// <summary>
    /// Is the line segment intersecting the geometry, using the default tolerance.
    /// </summary>
    bool IsIntersectingDefault(LineSegment2D lineSegment2D);

    /// <summary>
    /// Is the line ray intersecting the geometry, using the default tolerance.
    /// </summary>
    bool IsIntersectingDefault(LineRay lineRay);

    /// <summary>
    /// Is the arc intersecting the geometry, using the default tolerance.
    /// </summary>
    bool IsIntersectingDefault(Arc2D arc);

    /// <summary>
    /// Is the circle intersecting the geometry, using the default tolerance.
    /// </summary>
    bool IsIntersectingDefault(Circle2D circle);
  }
}
