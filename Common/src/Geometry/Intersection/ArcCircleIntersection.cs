/*
 * Finds where an arc meets a full circle. The circle is intersected with the circle underlying the
 * arc, and only the points that the arc test accepts within the tolerance are returned.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcCircleIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Arc2D arc;
        private readonly Circle2D circle;

        internal ArcCircleIntersection(Arc2D arc, Circle2D circle)
        {
            this.arc = arc;
            this.circle = circle;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            // Every candidate already lies on both full circles, so only the arc side still needs
            // filtering.
            IList<Point2D> circleIntersections = circle.GetIntersection(arc.ToCircle()).Tolerance(tolerance);
            return PointOnArc(circleIntersections, tolerance);
        }

        private IList<Point2D> PointOnArc(IEnumerable<Point2D> circleIntersections, double tolerance)
        {
            // The same tolerance is used for the arc's angular and distance checks as for the
            // circle step.
            return circleIntersections.Where(point => arc.IsOn(point).Tolerance(tolerance)).ToList();
        }
    }
}
