/*
 * Works with ILine3DExtensions objects through the infinite Line3D that each one exposes via
 * Get3DLine. The methods filter collections by plane or by line equality, remove duplicate lines,
 * and pass intersection and point tests on to Line3D. The filters run at once and return lists.
 */
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using System.Collections.Generic;
using System.Linq;

namespace Common.ExtensionMethods.Geometry.Dimensions3D
{
    public static class Line3DExtensionMethods
    {
        public static IEnumerable<T> GetOnPlane<T>(this IEnumerable<T> lines, Plane plane) where T : ILine3DExtensions
        {
            return lines.Where(line => plane.IsOnPlane(line.Get3DLine())).ToList();
        }

        public static IEnumerable<T> GetOnLine<T>(this IEnumerable<T> objects, Line3D line) where T : ILine3DExtensions
        {
            return objects.Where(otherLine => line.Equals(otherLine.Get3DLine())).ToList();
        }

        public static IEnumerable<T> GetOnLine<T>(this IEnumerable<T> objects, Line3D line, int decimalTolerance) where T : ILine3DExtensions
        {
            return objects.Where(otherLine => line.Equals(otherLine.Get3DLine(), decimalTolerance)).ToList();
        }

        /// <summary>
        /// The Where lambda captures uniqueLines and runs lazily inside the foreach, so each
        /// candidate is checked against lines added earlier in the same loop. Materializing the
        /// query before the loop would let duplicates through. The first occurrence of each line
        /// wins.
        /// </summary>
        public static IEnumerable<Line3D> GetUniqueLines(this IEnumerable<ILine3DExtensions> lines)
        {
            var uniqueLines = new List<Line3D>();
            foreach (var line in lines.Select(line => line.Get3DLine()).Where(line => !uniqueLines.Any(x => x.Equals(line))))
            {
                uniqueLines.Add(line);
            }

            return uniqueLines;
        }


        /// <summary>
        /// Uses the same scheme, but Equals gets the decimal tolerance, so lines that differ only
        /// beyond that many decimals count as one.
        /// </summary>
        public static IEnumerable<Line3D> GetUniqueLines(this IEnumerable<ILine3DExtensions> lines, int decimalTolerance)
        {
            var uniqueLines = new List<Line3D>();

            foreach (var line in lines.Select(line => line.Get3DLine()).Where(line => !uniqueLines.Any(x => x.Equals(line, decimalTolerance))))
            {
                uniqueLines.Add(line);
            }

            return uniqueLines;
        }

        public static Point3D GetIntersection(this ILine3DExtensions line, Line3D otherLine)
        {
            return line.Get3DLine().GetIntersection(otherLine);
        }

        /// <summary>
        /// Returns whether the plane's IsOnPlane accepts this line, the same test GetOnPlane uses
        /// for filtering.
        /// </summary>
        public static bool IsPlaneOnLine(this ILine3DExtensions line, Plane plane)
        {
            return plane.IsOnPlane(line.Get3DLine());
        }

        public static bool IsPointOnLine(this ILine3DExtensions line, Point3D point)
        {
            return line.Get3DLine().IsPointOnLine(point);
        }
    }
}
