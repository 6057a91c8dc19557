/*
 * Splits the view of a contour from a given direction into stretches and says which contour part
 * is seen in each. Shapes parallel to the direction are dropped, and the points the rest show from
 * that direction are gathered. Each consecutive pair of points becomes a stretch whose ends are
 * projected onto the clockwise perpendicular. For each pair, a ray is cast along the direction
 * from behind the pair's midpoint, and the first part it hits on the full contour gives the index.
 * Pairs where nothing is hit are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry.EqualityComparer;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    internal sealed class VisiblePart1DFromDirectionCalculator : ICalculate<IList<VisiblePart1DFromDirection>>
    {
        private readonly Point2D direction;
        private readonly IList<ILineRayIntersectionCount> intersectionCount;
        private readonly ILineRayGeometry geometry;

        public VisiblePart1DFromDirectionCalculator(Point2D direction,
            IList<ILineRayIntersectionCount> intersectionCount)
        {
            this.direction = direction;
            this.intersectionCount = intersectionCount;
            // This is the full contour, parallel shapes included, and it is used for the midpoint
            // ray tests. Point gathering uses only the non-parallel shapes.
            geometry = intersectionCount.CommonGeometry2D();
        }

        public IToleranceBuilder<IList<VisiblePart1DFromDirection>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<VisiblePart1DFromDirection>>(this);
        }

        public IList<VisiblePart1DFromDirection> Calculate(double tolerance)
        {
            List<VisiblePart1DFromDirection> visibleParts1D = new List<VisiblePart1DFromDirection>();

            // Only non-parallel shapes contribute points. They are regrouped through
            // CommonGeometry2D so that GetPointsSeenFromDirection can run on them.
            List<Point2D> visiblePoints = intersectionCount
                .Where(x => x.IsParallel(direction).Tolerance(tolerance) == false)
                .CommonGeometry2D()
                .GetPointsSeenFromDirection(direction)
                .Tolerance(tolerance).ToList();

            // Fewer than two points form no stretch, so an empty list is returned.
            if (visiblePoints.Count < 2)
            {
                return visibleParts1D;
            }

            // Index has to run before the loop, because it fills noIntersectionBetween, which the
            // loop reads.
            List<int> partContainingIntersection = Index(visiblePoints, tolerance);

            // Stretch ends are dot products with this vector, which gives their positions across
            // the viewing direction.
            Point2D perpendicularClockwise = direction.DeepCopy().GetPerpendicularClockwise();

            for (int i = 0; i < visiblePoints.Count - 1; i++)
            {
                // Pairs whose midpoint ray hit no part produce no stretch.
                if (noIntersectionBetween.Contains(i)) continue;
                VisiblePart1DFromDirection part1DFromDirection = new VisiblePart1DFromDirection
                {
                    IndexLineRayIntersectionCountPart = partContainingIntersection[i],
                    VisiblePart1D =
                        {
                            visiblePoints[i].DotProduct(perpendicularClockwise),
                            visiblePoints[i + 1].DotProduct(perpendicularClockwise)
                        }
                };
                visibleParts1D.Add(part1DFromDirection);
            }

            return visibleParts1D;
        }

        /// <summary>
        /// Index fills this instance field and the Calculate loop reads it.
        /// </summary>
        private readonly List<int> noIntersectionBetween = new List<int>();

        private List<int> Index(IList<Point2D> visiblePoints, double tolerance)
        {
            var partContainingIntersection = new List<int>();
            for (int i = 0; i < visiblePoints.Count - 1; i++)
            {
                Point2D point1 = visiblePoints[i];
                Point2D point2 = visiblePoints[i + 1];
                // This is half the vector from point1 to point2; added to point1, it gives the
                // pair's midpoint.
                Point2D point2DMiddle = new Point2D(point1, point2).Scale(0.5);
                // The ray starts one direction vector before the midpoint so that parts at the
                // midpoint lie ahead of it. Example: points (0,0) and (2,0) with direction (0,1)
                // start the ray at (1,−1), pointing up.
                Point2D middlePoint = point1.DeepCopy().Add(point2DMiddle).Add(direction.DeepCopy().Scale(-1));
                var middleLineRay = LineRay.NewLineRay().Point(middlePoint).Direction(direction);
                int partIndex = geometry.GetFirstGeometryPartsIndexIntersecting(middleLineRay).Tolerance(tolerance);

                // −1 means no part was hit. The index is still recorded so the list stays aligned
                // with the pair numbers.
                if (partIndex == -1)
                {
                    noIntersectionBetween.Add(i);
                }

                partContainingIntersection.Add(partIndex);
            }

            return partContainingIntersection;
        }
    }
}
