/*
 * Declares what a ray can be intersected with: lines, segments, rays, arcs and circles. Each query
 * returns a tolerance builder, and the point, point list or bool comes out once a tolerance is
 * picked on it. Arcs and circles return a list because they can meet a ray more than once.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;
using Common.Interfaces.Geometry;

namespace Common.Geometry.Intersection {
    public interface ILineRayIntersections2D : ILineRayIntersectionCount, IBox2DExtension {

        #region | Interfaces |

        IToleranceBuilder<Point2D> GetIntersection(Line2D line2D);
        /// <summary>
        /// Segments get the wider builder, which can also return parallel intersections as a list.
        /// </summary>
        ILineSegmentToleranceBuilder<Point2D, IList<Point2D>> GetIntersection(LineSegment2D lineSegment2D);
        IToleranceBuilder<Point2D> GetIntersection(LineRay lineRay);

        IToleranceBuilder<IList<Point2D>> GetIntersection(Arc2D arc2D);
        IToleranceBuilder<IList<Point2D>> GetIntersection(Circle2D circle2D);

        #endregion

        #region | IsIntersecting |

        IToleranceBuilder<bool> IsIntersecting(Line2D line2D);
        ILineSegmentToleranceBuilder<bool, bool> IsIntersecting(LineSegment2D lineSegment2D);
        IToleranceBuilder<bool> IsIntersecting(LineRay lineRay);
        IToleranceBuilder<bool> IsIntersecting(Arc2D arc2D);
        IToleranceBuilder<bool> IsIntersecting(Circle2D circle2D);

        #endregion

    }
}
