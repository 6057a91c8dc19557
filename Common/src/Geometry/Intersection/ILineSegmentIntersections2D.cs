/*
 * Mirrors the ray intersection queries for a segment. Each call returns a tolerance builder that
 * yields a point, a point list or a bool once a tolerance is chosen.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Interfaces.Geometry;

namespace Common.Geometry.Intersection {
    public interface ILineSegmentIntersections2D : ILineRayIntersectionCount, IBox2DExtension {

        #region | Interfaces |

        IToleranceBuilder<Point2D> GetIntersection(Line2D line2D);
        ILineSegmentToleranceBuilder<Point2D, IList<Point2D>> GetIntersection(LineSegment2D lineSegment2D);
        /// <summary>
        /// Unlike the ray interface, a ray argument here also gets the segment builder, so parallel
        /// intersections can be asked for as a point list.
        /// </summary>
        ILineSegmentToleranceBuilder<Point2D, IList<Point2D>> GetIntersection(LineRay lineRay);

        IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc2D);
        IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle2D);

        #endregion

        #region | IsIntersecting |

        IToleranceBuilder<bool> IsIntersecting(Line2D line2D);
        ILineSegmentToleranceBuilder<bool, bool> IsIntersecting(LineSegment2D lineSegment2D);
        ILineSegmentToleranceBuilder<bool, bool> IsIntersecting(LineRay lineRay);
        IToleranceBuilder<bool> IsIntersecting(Arc2D arc2D);
        IToleranceBuilder<bool> IsIntersecting(Circle2D circle2D);

        #endregion

    }
}
