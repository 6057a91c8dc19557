/*
 * Gives the line-and-ray intersection as a list for callers that expect collections. The list is
 * empty when Line2D.GetIntersection with the ray returns null, and otherwise holds exactly that
 * one point, so it never has more than one entry.
 */
using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class Line2DLineRayIntersections : ICalculate<IList<Point2D>>
    {
        private readonly Line2D line;
        private readonly LineRay lineRay;

        internal Line2DLineRayIntersections(Line2D line, LineRay lineRay)
        {
            this.line = line;
            this.lineRay = lineRay;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            List<Point2D> intersection = new List<Point2D>();

            Point2D intersectionPoint = line.GetIntersection(lineRay).Tolerance(tolerance);

            // A null point means no intersection, which is returned as an empty list rather than
            // as null.
            if (intersectionPoint == null)
            {
                return intersection;
            }

            intersection.Add(intersectionPoint);

            return intersection;
        }
    }
}
