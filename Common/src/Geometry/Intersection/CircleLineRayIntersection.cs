/*
 * Intersects a circle with a ray. The ray's full line is intersected with the circle, and only the
 * points the ray test accepts at the same tolerance are kept.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class CircleLineRayIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Circle2D circle;
        private readonly LineRay lineRay;

        internal CircleLineRayIntersection(Circle2D circle, LineRay lineRay)
        {
            this.circle = circle;
            this.lineRay = lineRay;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            // Line hits behind the ray's start are removed by IsOn. The survivors keep the order
            // the line calculation returned.
            return lineRay.GetLine().GetIntersection(circle).Tolerance(tolerance).Where(
                        lineIntersection => lineRay.IsOn(lineIntersection).Tolerance(tolerance))
                    .ToList();
        }
    }
}
