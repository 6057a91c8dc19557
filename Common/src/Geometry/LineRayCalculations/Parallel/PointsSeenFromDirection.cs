using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations.Parallel
{
    /// <summary>
    /// The points of the contour parts that bound what is seen from a direction, each once (within
    /// the tolerance), ordered across the view (along the direction turned clockwise).
    /// </summary>
    internal sealed class PointsSeenFromDirection : ICalculate<IEnumerable<Point2D>>
    {
        private readonly Point2D direction;
        private readonly IList<ILineRayIntersectionCount> contour;

        internal PointsSeenFromDirection(Point2D direction, IList<ILineRayIntersectionCount> contour)
        {
            this.direction = direction;
            this.contour = contour;
        }

        public IToleranceBuilder<IEnumerable<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IEnumerable<Point2D>>(this);
        }

        public IEnumerable<Point2D> Calculate(double tolerance)
        {
            var across = direction.DeepCopy().GetPerpendicularClockwise();
            var points = new List<Point2D>();
            foreach (var point in contour.SelectMany(part => part.GetPointsSeenFromDirection(direction)).OrderBy(x => x.DotProduct(across)))
            {
                if (!points.Any(x => System.Math.Abs(x.DotProduct(across) - point.DotProduct(across)) <= tolerance))
                    points.Add(point);
            }

            return points;
        }
    }
}
