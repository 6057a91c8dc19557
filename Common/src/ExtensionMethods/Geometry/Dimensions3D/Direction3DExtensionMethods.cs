/*
 * Reduces IDirection3D objects to their Point3D direction vectors and compares those vectors with
 * Point3D's Equals, IsParallel and IsPerpendicular. The two Unique methods build a list by
 * scanning everything kept so far. Each input is therefore compared with every earlier survivor,
 * which costs quadratic time, and the first vector met in each group is the one kept. Int
 * tolerances pass through unchanged, except in the IsParallel overload that turns them into an
 * absolute tolerance.
 */
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using System.Collections.Generic;
using System.Linq;

namespace Common.ExtensionMethods.Geometry.Dimensions3D
{
    public static class Direction3DExtensionMethods
    {
        /// <summary>
        /// Duplicates are judged by exact Equals on the direction vectors. Get3DDirection is called
        /// again when a vector is added.
        /// </summary>
        public static IEnumerable<Point3D> GetUniqueDirections(this IEnumerable<IDirection3D> directions)
        {
            var uniqueDirections = new List<Point3D>();

            foreach (var e in directions)
            {
                if (!uniqueDirections.Any(x => x.Equals(e.Get3DDirection())))
                {
                    uniqueDirections.Add(e.Get3DDirection());
                }
            }

            return uniqueDirections;
        }

        /// <summary>
        /// A direction is kept only when it is parallel to none of the directions already kept. The
        /// result holds one representative per parallel group as Point3D.IsParallel defines it, and
        /// that representative is the first one met.
        /// </summary>
        public static IEnumerable<Point3D> GetUniqueParallelDirections(this IEnumerable<IDirection3D> directions)
        {
            var uniqueDirections = new List<Point3D>();

            foreach (var e in directions)
            {
                if (!uniqueDirections.Any(x => x.IsParallel(e.Get3DDirection())))
                {
                    uniqueDirections.Add(e.Get3DDirection());
                }
            }

            return uniqueDirections;
        }

        public static bool IsParallel(this IDirection3D direction, IDirection3D otherDirection)
        {
            return direction.Get3DDirection().IsParallel(otherDirection.Get3DDirection());
        }
        public static bool IsParallel(this IDirection3D direction, Point3D otherDirection)
        {
            return direction.Get3DDirection().IsParallel(otherDirection);
        }
        /// <summary>
        /// Turns decimal places into an absolute tolerance of ten to the power minus
        /// decimalTolerance, so 3 becomes 0.001, and then calls the double overload.
        /// </summary>
        public static bool IsParallel(this IDirection3D direction, IDirection3D otherDirection, int decimalTolerance)
        {
            return IsParallel(direction, otherDirection, System.Math.Pow(10, -decimalTolerance));
        }

        public static bool IsParallel(this IDirection3D direction, IDirection3D otherDirection, double tolerance)
        {
            return direction.Get3DDirection().IsParallel(otherDirection.Get3DDirection(), tolerance);
        }

        public static bool IsPerpendicular(this IDirection3D direction, IDirection3D otherDirection)
        {
            return direction.Get3DDirection().IsPerpendicular(otherDirection.Get3DDirection());
        }

        /// <summary>
        /// Unlike IsParallel, this overload hands the int tolerance straight to
        /// Point3D.IsPerpendicular without converting it.
        /// </summary>
        public static bool IsPerpendicular(this IDirection3D direction, IDirection3D otherDirection, int decimalTolerance)
        {
            return direction.Get3DDirection().IsPerpendicular(otherDirection.Get3DDirection(), decimalTolerance);
        }
    }
}
