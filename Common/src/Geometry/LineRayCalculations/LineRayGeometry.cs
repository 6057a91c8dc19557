/*
 * Collects shapes that can report how often a ray crosses them into one contour list, and hands
 * that list to separate calculators for ray queries. Each Add overload appends and returns the
 * same object so calls can be chained. Each query builds a calculator over the current list and
 * returns its tolerance builder, and the caller supplies the tolerance afterwards. The list itself
 * is passed, not a copy.
 */
using System.Collections.Generic;
using Common.ExtensionMethods;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    internal sealed class LineRayGeometry : ILineRayGeometry
    {
        /// <summary>
        /// Shapes stay in insertion order, and nothing filters duplicates or nulls.
        /// </summary>
        private readonly List<ILineRayIntersectionCount> contour = new List<ILineRayIntersectionCount>();

        public ILineRayGeometry Add(Arc2D lineSegment)
        {
            contour.Add(lineSegment);
            return this;
        }

        public ILineRayGeometry Add(Circle2D circle)
        {
            contour.Add(circle);
            return this;
        }

        public ILineRayGeometry Add(Line2D line2D)
        {
            contour.Add(line2D);
            return this;
        }

        public ILineRayGeometry Add(LineSegment2D lineSegment)
        {
            contour.Add(lineSegment);
            return this;
        }

        public ILineRayGeometry Add(LineRay lineRay)
        {
            contour.Add(lineRay);
            return this;
        }

        public ILineRayGeometry Add(ILineRayIntersectionCount lineRayIntersection)
        {
            contour.Add(lineRayIntersection);
            return this;
        }

        /// <summary>
        /// List.AddRange enumerates the sequence once and throws ArgumentNullException when it is
        /// given null.
        /// </summary>
        public ILineRayGeometry Add(
            IEnumerable<ILineRayIntersectionCount> lineRayIntersections)
        {
            contour.AddRange(lineRayIntersections);
            return this;
        }

        public IToleranceBuilder<bool> IsIntersectingNotIncludingStartPoint(LineRay lineRay)
        {
            // Hands the contour and the ray to IsIntersectingNotIncludingStartPoint and returns
            // its builder.
            return new IsIntersectingNotIncludingStartPoint(lineRay, contour)
                .InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<Point2D>> GetPointsSeenFromDirection(
            Point2D directionLookingFrom)
        {
            // The calculator comes from the Parallel namespace and receives the viewing direction
            // and the contour.
            return new Parallel.PointsSeenFromDirection(directionLookingFrom, contour).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<IEnumerable<VisiblePart1DFromDirection>> Get1DVisibleParts(
            Point2D direction)
        {
            // Each result pairs a contour index with two positions across the direction, as
            // VisiblePart1DFromDirectionCalculator builds them.
            return new VisiblePart1DFromDirectionCalculator(direction, contour).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<int> GetFirstGeometryPartsIndexIntersecting(
            LineRay lineRay)
        {
            return new FirstGeometryPartsIndexIntersecting(lineRay, contour).InitializeToleranceBuilder();
        }

        /// <summary>
        /// A ray is cast from the point in the +X direction (1,0), and IsInside judges the point
        /// from that ray and the contour.
        /// </summary>
        public IToleranceBuilder<bool> IsInside(Point2D point)
        {
            return new IsInside(new LineRay(point, new Point2D(1, 0)), contour)
                .InitializeToleranceBuilder();
        }
        public IToleranceBuilder<bool> IsInsideNotOn(Point2D point)
        {
            // The same +X ray from the point is used as in IsInside, but IsInsideNotOn is the
            // calculator.
            return new IsInsideNotOn(new LineRay(point, new Point2D(1, 0)), contour)
                .InitializeToleranceBuilder();
        }


        public IToleranceBuilder<int> IntersectionCount(LineRay lineRay)
        {
            // The count is the sum of each shape's own count for this ray.
            return new LineRayIntersectionCounter(lineRay, contour).InitializeToleranceBuilder();
        }
    }
}
