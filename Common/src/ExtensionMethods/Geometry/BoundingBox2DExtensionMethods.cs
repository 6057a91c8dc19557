/*
 * Turns IBox2DExtension objects into BoundingBox2D values through GetBoundingBox2D and hands the
 * geometric test to BoundingBox2D. The tests cover filtering boxes that lie in a region, box
 * intersection, box containment and point containment. Most tests come as three overloads: without
 * a tolerance, with an integer decimal tolerance, and with a double tolerance.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry;

namespace Common.ExtensionMethods.Geometry
{
    public static class BoundingBox2DExtensionMethods
    {
        public static IEnumerable<T> GetInsideBox2D<T>(this IEnumerable<T> boxes, BoundingBox2D boundingBox) where T : IBox2DExtension
        {
            // ToList runs the filter at once, so the result reflects the boxes at call time and is
            // not re-evaluated on each enumeration.
            return boxes.Where(box => boundingBox.IsBoxInside(box.GetBoundingBox2D())).ToList();
        }

        public static bool IsBoxIntersecting(this IBox2DExtension box, IBox2DExtension otherBox)
        {
            var a = box.GetBoundingBox2D();
            var b = otherBox.GetBoundingBox2D();

            return a.IsIntersecting(b);
        }

        /// <summary>
        /// The decimal count is passed through unchanged, and BoundingBox2D applies it.
        /// </summary>
        public static bool IsBoxIntersecting(this IBox2DExtension box, IBox2DExtension otherBox, int decimalTolerance)
        {
            var a = box.GetBoundingBox2D();
            var b = otherBox.GetBoundingBox2D();

            return a.IsIntersecting(b, decimalTolerance);
        }

        public static bool IsBoxIntersecting(this IBox2DExtension box, IBox2DExtension otherBox, double tolerance)
        {
            var a = box.GetBoundingBox2D();
            var b = otherBox.GetBoundingBox2D();

            return a.IsIntersecting(b, tolerance);
        }

        /// <summary>
        /// The receiver's box is the one IsBoxInside is called on, and otherBox's box is the
        /// argument. GetInsideBox2D uses the same order, with the region as the receiver.
        /// </summary>
        public static bool IsInsideBox(this IBox2DExtension box, IBox2DExtension otherBox)
        {
            var a = box.GetBoundingBox2D();
            var b = otherBox.GetBoundingBox2D();

            return a.IsBoxInside(b);
        }

        public static bool IsInsideBox(this IBox2DExtension box, IBox2DExtension otherBox, int decimalTolerance)
        {
            var a = box.GetBoundingBox2D();
            var b = otherBox.GetBoundingBox2D();

            return a.IsBoxInside(b, decimalTolerance);
        }

        public static bool IsInsideBox(this IBox2DExtension box, IBox2DExtension otherBox, double tolerance)
        {
            var a = box.GetBoundingBox2D();
            var b = otherBox.GetBoundingBox2D();

            return a.IsBoxInside(b, tolerance);
        }

        public static bool IsPointInsideBox(this IBox2DExtension box, Point2D point)
        {
            return box.GetBoundingBox2D().IsPointInside(point);
        }

        public static bool IsPointInsideBox(this IBox2DExtension box, Point2D point, int decimalTolerance)
        {
            // Converts decimals to a linear tolerance before forwarding to the double overload.
            // For example, decimalTolerance 4 becomes 10^-4 = 0.0001.
            return box.IsPointInsideBox(point, System.Math.Pow(10, -decimalTolerance));
        }

        public static bool IsPointInsideBox(this IBox2DExtension box, Point2D point, double tolerance)
        {
            return box.GetBoundingBox2D().IsPointInside(point, tolerance);
        }
    }
}
