/*
 * Intersection queries shared by the 2D line types, with every result returned through an
 * IToleranceBuilder rather than directly.
 */
using System.Collections.Generic;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
  /// <summary>
  /// Method defining the same intersection methods as implemented in <see cref="LineRay"/>, 
  /// <see cref="LineSegment2D"/> and <see cref="Line2D"/>
  /// </summary>
  /// <typeparam name="TLineOutput"></typeparam>
  public interface IIntersections2D<out TLineOutput> : ILineRayIntersectionCount
  {
    #region Get Intersections

    /// <summary>
    /// Against line, segment and ray inputs the result type is TLineOutput, which each implementer
    /// chooses.
    /// </summary>
    IToleranceBuilder<TLineOutput> GetIntersection(Line2D line);
    IToleranceBuilder<TLineOutput> GetIntersection(LineSegment2D lineSegment);
    IToleranceBuilder<TLineOutput> GetIntersection(LineRay lineRay);
    /// <summary>
    /// Arcs and circles give a list of points, since a line can meet a curve at more than one
    /// point.
    /// </summary>
    IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc);
    IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle);

    #endregion

    #region IsIntersecting

    /// <summary>
    /// Boolean forms of the same five cases, also returned through IToleranceBuilder.
    /// </summary>
    IToleranceBuilder<bool> IsIntersecting(Line2D line);
    IToleranceBuilder<bool> IsIntersecting(LineSegment2D lineSegment);
    IToleranceBuilder<bool> IsIntersecting(LineRay lineRay);
    IToleranceBuilder<bool> IsIntersecting(Arc2D arc);
    IToleranceBuilder<bool> IsIntersecting(Circle2D circle);

    #endregion
  }
}
