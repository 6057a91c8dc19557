/*
 * Finds the largest and smallest load value that line loads place on a given line segment. Each
 * method keeps only the loads that lie on the same infinite line as the segment. It asks each of
 * those loads for the points where it overlaps the segment, evaluates the load at those points and
 * folds the values into one running extreme. Loads with no overlap are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Domain.Rotation2D.Loads.Line;

// ReSharper disable once CheckNamespace
namespace PrefabPrint.ExtensionMethods.Load
{
    public static class LineLoad2DExtensions
    {
        public static double MaximumLoadOnLineSegment<T>(this IEnumerable<T> loads, LineSegment2D lineSegment2DSegment) where T : ILineSegment2DLoad2D
        {
            Line2D line = lineSegment2DSegment.GetLine();
            // Starting at 0 means the result never drops below 0. If the only overlapping values
            // are -3 and -5, the method still returns 0, and with no overlapping load it also
            // returns 0.
            double maximumLoadOnLineSegment = 0;
            foreach (var load in loads.Where(x => line.Equals(x.Location.GetLine())))
            {
                var parallelIntersections = load.GetParallelIntersections(lineSegment2DSegment);
                if (parallelIntersections.Any())
                {
                    // Takes the largest value among this load's overlap points and keeps it only
                    // if it exceeds the running maximum.
                    maximumLoadOnLineSegment = new[]{maximumLoadOnLineSegment,parallelIntersections.Select(parallelIntersection => load.LoadSegment.GetLoadAtPoint(parallelIntersection, 6)).Max()}.Max();
                }
            }

            return maximumLoadOnLineSegment;
        }

        /// <summary>
        /// Counts the same loads and overlap points as MaximumLoadOnLineSegment, but takes the
        /// smallest value; with no overlapping load it returns 0.
        /// </summary>
        public static double MinimumLoadOnLineSegment<T>(this IEnumerable<T> loads, LineSegment2D lineSegment2DSegment) where T : ILineSegment2DLoad2D
        {
            Line2D line = lineSegment2DSegment.GetLine();
            double minimumLoadOnLineSegment = double.MaxValue;
            foreach (var load in loads.Where(x => line.Equals(x.Location.GetLine())))
            {
                var parallelIntersections = load.GetParallelIntersections(lineSegment2DSegment);
                if (parallelIntersections.Any())
                {
                    minimumLoadOnLineSegment = new[] { minimumLoadOnLineSegment, parallelIntersections.Select(parallelIntersection => load.LoadSegment.GetLoadAtPoint(parallelIntersection, 6)).Min() }.Min();
                }
            }

            return minimumLoadOnLineSegment == double.MaxValue ? 0 : minimumLoadOnLineSegment;
        }
    }
}
