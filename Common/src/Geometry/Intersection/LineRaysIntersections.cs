/*
 * Gives the intersection of two rays as a list. The list is empty when LineRay.GetIntersection
 * returns null and otherwise holds exactly that one point, so callers never receive null or more
 * than one entry.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineRaysIntersections : ICalculate<IList<Point2D>>
    {
        private readonly LineRay lineRay1;
        private readonly LineRay lineRay2;

        internal LineRaysIntersections(LineRay lineRay1, LineRay lineRay2)
        {
            this.lineRay1 = lineRay1;
            this.lineRay2 = lineRay2;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            List<Point2D> intersection = new List<Point2D>();

            Point2D point = lineRay1.GetIntersection(lineRay2).Tolerance(tolerance);

            if (point == null)
            {
                return intersection;
            }

            intersection.Add(point);

            return intersection;
        }
    }
}
