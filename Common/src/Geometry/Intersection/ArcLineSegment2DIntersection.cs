/*
 * Intersects an arc with a line segment. The arc is first intersected with the segment's full
 * line, and then only the points the segment test accepts at the same tolerance are kept.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcLineSegment2DIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Arc2D arc;
        private readonly LineSegment2D lineSegment;

        internal ArcLineSegment2DIntersection(Arc2D arc, LineSegment2D lineSegment)
        {
            this.arc = arc;
            this.lineSegment = lineSegment;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            // If either shape is null, the result is an empty list and nothing is computed.
            if (lineSegment == null || arc == null)
            {
                return new List<Point2D>();
            }

            // The arc meets the segment's whole line here, so hits beyond the segment's ends are
            // removed by the IsOn filter.
            return arc.GetIntersection(lineSegment.GetLine()).Tolerance(tolerance)
                .Where(point => lineSegment.IsOn(point).Tolerance(tolerance)).ToList();
        }
    }
}
