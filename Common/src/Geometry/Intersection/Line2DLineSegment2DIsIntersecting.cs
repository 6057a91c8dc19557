/*
 * Reports whether an infinite line meets a line segment: true when Line2D.GetIntersection with the
 * segment yields a non-null point at the given tolerance.
 */
using Common.Implementations.Builders;
using Common.Interfaces;


namespace Common.Geometry.Intersection
{
    internal sealed class Line2DLineSegment2DIsIntersecting : ICalculate<bool>
    {
        private readonly LineSegment2D lineSegment;
        private readonly Line2D line;

        internal Line2DLineSegment2DIsIntersecting(Line2D line, LineSegment2D lineSegment)
        {
            this.lineSegment = lineSegment;
            this.line = line;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return line.GetIntersection(lineSegment).Tolerance(tolerance) != null;
        }
    }
}
