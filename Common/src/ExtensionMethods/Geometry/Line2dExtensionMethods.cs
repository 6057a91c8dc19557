/*
 * Works on objects that expose a Line2D through ILine2DExtensions: filtering those on a given
 * line, collecting distinct lines, and finding where two infinite lines meet. The intersection
 * tests and the intersection point treat lines as parallel at 6 decimals, and in that case they
 * report no intersection.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry;

namespace Common.ExtensionMethods.Geometry
{
    public static class Line2DExtensionMethods
    {
        public static IEnumerable<T> GetOnLine<T>(this IEnumerable<T> objects, Line2D line) where T : ILine2DExtensions
        {
            // Deferred: the filter runs again on each enumeration of the result.
            return objects.Where(otherLine => line.Equals(otherLine.GetLine()));
        }

        public static IEnumerable<T> GetOnLine<T>(this IEnumerable<T> objects, Line2D line, int decimalTolerance) where T : ILine2DExtensions
        {
            return objects.Where(otherLine => line.Equals(otherLine.GetLine(), decimalTolerance));
        }

        public static IEnumerable<Line2D> GetUniqueLines(this IEnumerable<ILine2DExtensions> lines)
        {
            var uniqueLines = new List<Line2D>();

            // The Where clause reads uniqueLines while the loop adds to it. Because LINQ streams
            // one item at a time, each candidate is compared only against the lines kept so far,
            // and later duplicates are skipped.
            foreach (var line in lines
                .Select(line => line.GetLine())
                .Where(line => !uniqueLines.Any(x => x.Equals(line))))
            {
                uniqueLines.Add(line);
            }

            return uniqueLines;
        }

        public static bool IsIndefiniteIntersecting(this ILine2DExtensions line, ILine2DExtensions otherLine)
        {
            // Returns true when the directions are not parallel.
            return !line.GetLine().GetDirection().IsParallel(otherLine.GetLine().GetDirection(), 6);
        }

        public static bool IsIndefiniteIntersecting(this ILine2DExtensions line, Line2D otherLine)
        {
            return !line.GetLine().GetDirection().IsParallel(otherLine.GetDirection(), 6);
        }

        public static Point2D GetIndefiniteIntersection(this ILine2DExtensions line, ILine2DExtensions otherLine)
        {
            var direction = line.GetDirection();
            var point = line.GetLine().Point;

            var otherDirection = otherLine.GetDirection();
            var otherPoint = otherLine.GetLine().Point;

            // Parallel lines have no single meeting point, so null is returned and callers must
            // check for it. This also keeps the denominator below away from zero.
            if (direction.IsParallel(otherDirection, 6))
            {
                return null;
            }

            var toOtherPoint = new Point2D(otherPoint, point);

            var unitOtherNormal = otherDirection.DeepCopy()
                .GetPerpendicularCounterClockwise();

            // With n perpendicular to the other line, scale t = −(n·toOtherPoint)/(n·direction) is
            // the step along direction from point that lands on the other line. Flipping the sign
            // of n cancels out in the ratio.
            var numerator = -unitOtherNormal.DotProduct(toOtherPoint);
            var denominator = unitOtherNormal.DotProduct(direction);

            var scale = numerator / denominator;

            var output = point.DeepCopy()
                .Add(direction.DeepCopy()
                    .Scale(scale));

            return output;
        }
    }
}
