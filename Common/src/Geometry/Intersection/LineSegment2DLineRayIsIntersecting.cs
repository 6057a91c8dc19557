/*
 * Reports whether a ray meets a line segment, and doubles as its own tolerance builder. Its
 * Tolerance overloads each wrap this instance in a new ToleranceBuilder. The parallel variants
 * hand off to LineSegment2DLineRayParallelIsIntersecting, with false to also count ordinary
 * crossings and true to count only parallel overlaps. Calculate returns false for a missing
 * segment, and the null-conditional makes a missing ray give false as well.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegment2DLineRayIsIntersecting :
        ILineSegmentToleranceBuilder<bool, bool>, ICalculate<bool>, IToleranceBuilder<bool>
    {
        private readonly LineRay lineRay;
        private readonly LineSegment2D lineSegment;

        internal LineSegment2DLineRayIsIntersecting(LineRay lineRay, LineSegment2D lineSegment)
        {
            this.lineRay = lineRay;
            this.lineSegment = lineSegment;
        }

        public bool ToleranceDefault()
        {
            return InitializeToleranceBuilder().ToleranceDefault();
        }

        public bool Tolerance(int decimalTolerance)
        {
            return InitializeToleranceBuilder().Tolerance(decimalTolerance);
        }

        public bool Tolerance(double tolerance)
        {
            return InitializeToleranceBuilder().Tolerance(tolerance);
        }

        public IToleranceBuilder<bool> IncludeParallelIntersections()
        {
            // False means ordinary crossings count as well as parallel overlaps.
            return new LineSegment2DLineRayParallelIsIntersecting(lineRay, lineSegment, false).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> OnlyParallelIntersections()
        {
            // True means only overlaps between parallel pieces count.
            return new LineSegment2DLineRayParallelIsIntersecting(lineRay, lineSegment, true).InitializeToleranceBuilder();
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            if (lineSegment == null)
            {
                return false;
            }

            // The segment intersection checks the segment bounds, so a hit past the segment ends
            // counts as false.
            return lineRay?.GetIntersection(lineSegment).Tolerance(tolerance) != null;
        }
    }
}
