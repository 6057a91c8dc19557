/*
 * Helpers for objects that expose a Point2D direction through IDirection<Point2D>: removing
 * duplicate directions by exact equality or by parallelism, parallel and one-direction tests, and
 * unit perpendiculars. Overloads without a tolerance fix it at 6 decimals. Each helper fetches the
 * vector with GetDirection and leaves the vector maths to Point2D.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry;

namespace Common.ExtensionMethods.Geometry
{
    public static class Direction2DExtensionMethods
    {
        public static IEnumerable<Point2D> GetUniqueDirections(this IEnumerable<IDirection<Point2D>> directions)
        {
            var directionList = new List<Point2D>();

            foreach (var load in directions)
            {
                // Keeps the first occurrence of each direction and skips later equal ones, so the
                // order of first appearance is preserved. Scanning the kept list for every input
                // makes this quadratic in the number of inputs.
                if (!directionList.Any(x => x.Equals(load.GetDirection())))
                {
                    directionList.Add(load.GetDirection());
                }
            }

            return directionList;
        }

        public static IEnumerable<Point2D> GetUniqueParallelDirections(this IEnumerable<IDirection<Point2D>> directions)
        {
            var directionList = new List<Point2D>();

            foreach (var load in directions)
            {
                // Parallelism, not equality, decides duplicates here. A later direction parallel,
                // to 6 decimals, to one already kept is dropped, so only the first of each
                // parallel group stays.
                if (!directionList.Any(x => x.IsParallel(load.GetDirection(), 6)))
                {
                    directionList.Add(load.GetDirection());
                }
            }

            return directionList;
        }

        /// <summary>
        /// Keeps the default of 6 decimals used by the other overloads that take no tolerance.
        /// </summary>
        public static bool IsOneDirection0(this IDirection<Point2D> direction)
        {
            return direction.GetDirection().IsOneDirection(6);
        }

        public static bool IsOneDirection0(this IDirection<Point2D> direction, int decimalTolerance)
        {
            return direction.GetDirection().IsOneDirection(decimalTolerance);
        }

        public static bool IsParallel(this IDirection<Point2D> direction, IDirection<Point2D> otherDirection)
        {
            return direction.GetDirection().IsParallel(otherDirection.GetDirection(), 6);
        }

        public static bool IsParallel(this IDirection<Point2D> direction, IDirection<Point2D> otherDirection, int decimalTolerance)
        {
            return direction.GetDirection().IsParallel(otherDirection.GetDirection(), decimalTolerance);
        }

        public static bool IsParallel(this IDirection<Point2D> direction, IDirection<Point2D> otherDirection, double tolerance)
        {
            return direction.GetDirection().IsParallel(otherDirection.GetDirection(), tolerance);
        }

        public static Point2D GetDirectionPerpendicularClockwise(this IDirection<Point2D> direction)
        {
            // The perpendicular is converted to a unit vector, so the result has length 1 whatever
            // the magnitude of the input direction.
            return direction.GetDirection().GetPerpendicularClockwise().ConvertToUnitVector();
        }

        public static Point2D GetDirectionPerpendicularCounterClockwise(this IDirection<Point2D> direction)
        {
            return direction.GetDirection().GetPerpendicularCounterClockwise().ConvertToUnitVector();
        }
    }
}
