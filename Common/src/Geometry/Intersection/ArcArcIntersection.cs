/*
 * Finds the points where two arcs cross. It intersects the full circles the arcs lie on, then
 * keeps only the points that both arc tests accept within the given tolerance. Calculate and
 * GetIntersections return the same list. InitializeToleranceBuilder wraps this calculator so that
 * callers pass the tolerance through Tolerance, as the other classes here do.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry.EqualityComparer;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcArcIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Arc2D arc1;
        private readonly Arc2D arc2;

        internal ArcArcIntersection(Arc2D arc1, Arc2D arc2)
        {
            this.arc1 = arc1;
            this.arc2 = arc2;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            return GetIntersections(tolerance);
        }

        public IList<Point2D> GetIntersections(double tolerance)
        {
            // The circle-circle step can return points anywhere on either full circle, so at this
            // stage they are only candidates.
            IList<Point2D> circleIntersections = arc1.ToCircle().GetIntersection(arc2.ToCircle()).Tolerance(tolerance);
            return PointOnArcs(circleIntersections, tolerance);
        }

        private IList<Point2D> PointOnArcs(IEnumerable<Point2D> circleIntersections, double tolerance)
        {
            // A candidate survives only if both arcs accept it at the same tolerance; the
            // candidates' order is kept.
            return circleIntersections.Where(point =>
                arc1.IsOn(point).Tolerance(tolerance) && arc2.IsOn(point).Tolerance(tolerance)).ToList();
        }
    }
}
