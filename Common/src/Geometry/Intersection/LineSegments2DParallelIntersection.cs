/*
 * Lists the points two line segments share, including the overlap of collinear segments. Parallel
 * segments are first tested with the parallel-only IsIntersecting check. If they touch or overlap,
 * ParallelIntersections returns the ends of the shared stretch, as one point when the stretch has
 * zero length. Segments that are not parallel return their single crossing, unless only parallel
 * intersections were asked for.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineSegments2DParallelIntersection : ICalculate<IList<Point2D>>
    {
        private readonly LineSegment2D lineSegment1;
        private readonly LineSegment2D lineSegment2;
        private readonly bool onlyParallelIntersections;

        internal LineSegments2DParallelIntersection(LineSegment2D lineSegment1, LineSegment2D lineSegment2, bool onlyParallelIntersections)
        {
            this.lineSegment1 = lineSegment1;
            this.lineSegment2 = lineSegment2;
            this.onlyParallelIntersections = onlyParallelIntersections;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            if (lineSegment1.GetDirection().IsParallel(lineSegment2.GetDirection(), tolerance))
            {
                // Parallel segments that are apart or only side by side return an empty list, and
                // ParallelIntersections runs only when they do share some stretch.
                if (!lineSegment1.IsIntersecting(lineSegment2).OnlyParallelIntersections().Tolerance(tolerance))
                {
                    IList<Point2D> emptyIntersection = new List<Point2D>();
                    return emptyIntersection;
                }

                return ParallelIntersections(tolerance);
            }

            // Crossing segments are excluded entirely when only parallel overlaps are wanted.
            if (onlyParallelIntersections)
            {
                return new List<Point2D>();
            }

            // The ordinary case gives at most one point, wrapped in a list.
            Point2D point = lineSegment1.GetIntersection(lineSegment2).Tolerance(tolerance);

            if (point != null)
            {
                return new List<Point2D> {point};
            }

            return new List<Point2D>();
        }

        private IList<Point2D> ParallelIntersections(double tolerance)
        {
            // The deep copies keep the returned points separate from the segments' own endpoint
            // objects.
            List<Point2D> allPoints = new List<Point2D>
            {
                lineSegment1.Point1.DeepCopy(),
                lineSegment1.Point2.DeepCopy(),
                lineSegment2.Point1.DeepCopy(),
                lineSegment2.Point2.DeepCopy()
            };

            // Relies on the caller having found the segments collinear and overlapping. After
            // sorting by rounded X, then rounded Y (which decides for vertical segments), the two
            // middle points bound the shared stretch. For example, with (0,0)-(4,0) and
            // (3,0)-(6,0), the sorted X values are 0, 3, 4 and 6, which leaves (3,0) and (4,0).
            List<Point2D> pointsInsideSegments = allPoints.OrderBy(x => x.X.Round(tolerance))
                .ThenBy(x => x.Y.Round(tolerance)).ToList();

            pointsInsideSegments.RemoveAt(3); // Remove last points as its the other line segments of begin and end point of interception and a false point will be added
            pointsInsideSegments.RemoveAt(0); // Remove first points as its the other line segments of begin and end point of interception and a false point will be added

            // Segments that only touch end to end, such as (0,0)-(2,0) and (2,0)-(5,0), leave two
            // equal middle points, so one is dropped and a single point is returned.
            if (pointsInsideSegments.First().Equals(pointsInsideSegments.Last(), tolerance))
            {
                pointsInsideSegments.RemoveAt(1);
            }

            return pointsInsideSegments;
        }
    }
}
