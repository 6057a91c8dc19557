/*
 * Intersects an arc with a ray. The ray's full line is intersected with the arc, then points that
 * the ray test rejects within the tolerance are dropped, and the rest are collected in a
 * tolerance-aware set.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry.EqualityComparer;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class ArcLineRayIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Arc2D arc;
        private readonly LineRay lineRay;

        internal ArcLineRayIntersection(Arc2D arc, LineRay lineRay)
        {
            this.arc = arc;
            this.lineRay = lineRay;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            // The ray is widened to its whole line so the arc-line calculation can be reused;
            // points beyond the ray's start are removed below.
            IList<Point2D> intersections = lineRay.GetLine().GetIntersection(arc).Tolerance(tolerance);

            // Point2DComparer is built with the tolerance, so near-coincident hits can collapse
            // into one entry.
            HashSet<Point2D> tempSet = new HashSet<Point2D>(new Point2DComparer(tolerance));

            foreach (Point2D intersection in intersections)
            {
                if (lineRay.IsOn(intersection).Tolerance(tolerance))
                {
                    tempSet.Add(intersection);
                }
            }

            // The order follows the set's enumeration, which need not match the order the line
            // calculation returned.
            return tempSet.ToList();
        }
    }
}
