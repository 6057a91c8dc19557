using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    /// <summary>
    /// Whether a shape's direction is parallel to a direction. A shape without one direction (an
    /// arc or a circle) passes null and is never parallel.
    /// </summary>
    internal sealed class IsParallelToleranceCalculator : ICalculate<bool>
    {
        private readonly Point2D shapeDirection;
        private readonly Point2D direction;

        internal IsParallelToleranceCalculator(Point2D shapeDirection, Point2D direction)
        {
            this.shapeDirection = shapeDirection;
            this.direction = direction;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return shapeDirection != null && direction != null && shapeDirection.IsParallel(direction, tolerance);
        }
    }
}
