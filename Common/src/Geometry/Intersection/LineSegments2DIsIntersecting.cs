/*
 * Decides whether two line segments meet, with optional handling of collinear overlaps. Unlike its
 * siblings, IncludeParallelIntersections and OnlyParallelIntersections set a flag on this instance
 * and return the instance itself. The flags stay set, so later calls on the same object keep that
 * mode. The Tolerance overloads call Calculate directly: the default is 1e-6, and an integer n
 * means 10^-n, so 3 gives 0.001. The parallel test is the classic orientation check: the segments
 * meet when each one's endpoints fall on opposite sides of the other, or when a collinear endpoint
 * lies within the other segment's bounding box.
 */
using System;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    using Math = System.Math;
    internal sealed class LineSegments2DIsIntersecting :
        ILineSegmentToleranceBuilder<bool, bool>, ICalculate<bool>, IToleranceBuilder<bool>
    {
        private readonly LineSegment2D lineSegment1;
        private readonly LineSegment2D lineSegment2;
        /// <summary>
        /// Set by IncludeParallelIntersections and never cleared.
        /// </summary>
        private bool includeParallelIntersections;
        /// <summary>
        /// Set by OnlyParallelIntersections and never cleared; it takes priority over
        /// includeParallelIntersections in Calculate.
        /// </summary>
        private bool onlyParallelIntersections;

        internal LineSegments2DIsIntersecting(
            LineSegment2D lineSegment1, LineSegment2D lineSegment2)
        {
            this.lineSegment1 = lineSegment1;
            this.lineSegment2 = lineSegment2;
        }

        public bool ToleranceDefault()
        {
            return Tolerance(Math.Pow(10, -6));
        }

        public bool Tolerance(int decimalTolerance)
        {
            return Tolerance(Math.Pow(10, -decimalTolerance));
        }

        public bool Tolerance(double tolerance)
        {
            return Calculate(tolerance);
        }

        public IToleranceBuilder<bool> IncludeParallelIntersections()
        {
            includeParallelIntersections = true;
            return this;
        }

        public IToleranceBuilder<bool> OnlyParallelIntersections()
        {
            onlyParallelIntersections = true;
            return this;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            if (onlyParallelIntersections)
            {
                return IsParallelIntersection(tolerance);
            }

            if (includeParallelIntersections)
            {
                // A parallel overlap or an ordinary crossing is enough; the overlap test runs
                // first and short-circuits the other.
                return IsParallelIntersection(tolerance) ||
                       lineSegment1.GetIntersection(lineSegment2).Tolerance(tolerance) != null;
            }

            return lineSegment1.GetIntersection(lineSegment2).Tolerance(tolerance) != null;
        }

        private bool IsParallelIntersection(double tolerance)
        {
            // A missing second segment counts as no overlap.
            if (lineSegment2 == null)
            {
                return false;
            }

            // Segments whose directions are not parallel within the tolerance never count as a
            // parallel intersection, even if they cross.
            if (!lineSegment1.GetDirection().IsParallel(lineSegment2.GetDirection(), tolerance))
            {
                return false;
            }

            // Each value is 0 for collinear, or 1 or 2 for the two sides; each segment's endpoints
            // are classified against the other segment.
            int orientation1Point1 = Orientation(lineSegment1, lineSegment2.Point1, tolerance);
            int orientation1Point2 = Orientation(lineSegment1, lineSegment2.Point2, tolerance);
            int orientation2Point1 = Orientation(lineSegment2, lineSegment1.Point1, tolerance);
            int orientation2Point2 = Orientation(lineSegment2, lineSegment1.Point2, tolerance);

            // General case - they passed each other
            if (orientation1Point1 != orientation1Point2 && orientation2Point1 != orientation2Point2)
            {
                return true;
            }

            // Special case (collinear) - they are overlapping
            if (orientation1Point1 == 0 && lineSegment1.GetBoundingBox2D()
                    .IsPointInside(lineSegment2.Point1, tolerance))
            {
                return true;
            }

            if (orientation1Point2 == 0 && lineSegment1.GetBoundingBox2D()
                    .IsPointInside(lineSegment2.Point2, tolerance))
            {
                return true;
            }

            if (orientation2Point1 == 0 && lineSegment2.GetBoundingBox2D()
                    .IsPointInside(lineSegment1.Point1, tolerance))
            {
                return true;
            }

            if (orientation2Point2 == 0 && lineSegment2.GetBoundingBox2D()
                    .IsPointInside(lineSegment1.Point2, tolerance))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Classifies which side of the segment's line a point lies on, using the determinant of
        /// the segment's vector and the vector from Point2 to the point. The determinant grows with
        /// segment length and distance, so the tolerance here is not a plain distance.
        /// </summary>
        private static int Orientation(LineSegment2D lineSegment2DSegment, Point2D point, double tolerance)
        {
            Point2D deltaP1P2 = new Point2D(lineSegment2DSegment.Point2, lineSegment2DSegment.Point1);

            Point2D delta2X3 = new Point2D(lineSegment2DSegment.Point2, point);

            double determinant = deltaP1P2.Determinant(delta2X3);

            if (Math.Abs(determinant) < tolerance)
            {
                return 0;
            }

            return determinant > 0 ? 1 : 2; // clockwise or counter
        }
    }
}
