/*
 * Collects arcs, circles, lines, segments, rays and other intersection-countable shapes through
 * Add calls that each return the same interface, so they can be chained. It then answers ray and
 * point queries over the whole collection: intersection counts, the index of the first part hit,
 * inside tests, and points or one-dimensional parts seen from a direction. Each query returns a
 * tolerance builder that gives the result.
 */
using System.Collections.Generic;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations {
    public interface ILineRayGeometry {

        #region | Interface |

        #region | Add |

        #region | Arc and Cicle |

        ILineRayGeometry Add(Arc2D arc);
        ILineRayGeometry Add(Circle2D circle);

        #endregion

        #region | Lines |

        ILineRayGeometry Add(Line2D line2D);
        ILineRayGeometry Add(LineSegment2D lineSegment);
        ILineRayGeometry Add(LineRay lineRay);

        #endregion

        ILineRayGeometry Add(ILineRayIntersectionCount lineRayIntersection);
        ILineRayGeometry Add(IEnumerable<ILineRayIntersectionCount> lineRayIntersections);

        #endregion

        #region | Methods |

        IToleranceBuilder<bool> IsIntersectingNotIncludingStartPoint(LineRay lineRay);

        #region | Visible |

        IToleranceBuilder<IEnumerable<Point2D>> GetPointsSeenFromDirection(Point2D direction);
        IToleranceBuilder<IEnumerable<VisiblePart1DFromDirection>> Get1DVisibleParts(Point2D direction);

        #endregion

        IToleranceBuilder<int> GetFirstGeometryPartsIndexIntersecting(LineRay lineRay);

        IToleranceBuilder<bool> IsInside(Point2D point);
        IToleranceBuilder<bool> IsInsideNotOn(Point2D point);

        IToleranceBuilder<int> IntersectionCount(LineRay lineRay);

        #endregion

        #endregion

    }
}
