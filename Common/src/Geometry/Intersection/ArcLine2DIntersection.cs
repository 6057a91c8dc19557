/*
 * Intersects an arc with an infinite line. The line is intersected with the arc's full circle, and
 * points the arc test rejects at the same tolerance are discarded.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcLine2DIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Arc2D arc;
        private readonly Line2D line;

        internal ArcLine2DIntersection(Arc2D arc, Line2D line)
        {
            this.arc = arc;
            this.line = line;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            // The circle-line step returns at most two points, and near-equal ones are merged by
            // its tolerance-based set, so a tangent line gives one.
            return arc.ToCircle().GetIntersection(line).Tolerance(tolerance).Where(
                circleIntersection => arc.IsOn(circleIntersection).Tolerance(tolerance)).ToList();
        }
    }
}
