/*
 * Filters and tests 3D boxes by reducing each IBox3DExtension to its BoundingBox3D through
 * GetBoundingBox3D and then handing intersection, containment and point tests to BoundingBox3D.
 * The collection filters run the predicate on every element at once and return a finished list, so
 * later changes to the source do not change the result. Overloads that take an int
 * decimalTolerance pass it through unchanged, and the others use the comparison BoundingBox3D
 * applies when no tolerance is given.
 */
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using System.Collections.Generic;
using System.Linq;

namespace Common.ExtensionMethods.Geometry.Dimensions3D
{
    public static class BoundingBox3DExtensionMethods
    {
        /// <summary>
        /// ToList forces the filter to run now, so enumerating the result twice does not query each
        /// box again. An empty input gives an empty list.
        /// </summary>
        public static IEnumerable<T> GetIntersectingBox3D<T>(this IEnumerable<T> boxes, BoundingBox3D boundingBox) where T : IBox3DExtension
        {
            return boxes.Where(box => boundingBox.IsIntersecting(box.GetBoundingBox3D())).ToList();
        }

        public static IEnumerable<T> GetIntersectingBox3D<T>(this IEnumerable<T> boxes, BoundingBox3D boundingBox, int decimalTolerance) where T : IBox3DExtension
        {
            return boxes.Where(box => boundingBox.IsIntersecting(box.GetBoundingBox3D(),decimalTolerance)).ToList();
        }

        /// <summary>
        /// The filter box's GetBoundingBox3D is called once per candidate inside the lambda, not
        /// once per call.
        /// </summary>
        public static IEnumerable<T> GetIntersectingBox3D<T>(this IEnumerable<T> boxes, IBox3DExtension boundingBox) where T : IBox3DExtension
        {
            return boxes.Where(box => boundingBox.GetBoundingBox3D().IsIntersecting(box.GetBoundingBox3D())).ToList();
        }
        /// <summary>
        /// The given boundingBox is the receiver of IsBoxInside and each element's box is the
        /// argument. This is the same order as the IsBoxInside extension below, where the extended
        /// box is the receiver.
        /// </summary>
        public static IEnumerable<T> GetInsideBox3D<T>(this IEnumerable<T> boxes, BoundingBox3D boundingBox) where T : IBox3DExtension
        {
            return boxes.Where(box => boundingBox.IsBoxInside(box.GetBoundingBox3D())).ToList();
        }

        public static bool IsBoxIntersecting(this IBox3DExtension box, IBox3DExtension otherBox)
        {
            return box.GetBoundingBox3D().IsIntersecting(otherBox.GetBoundingBox3D());
        }

        public static bool IsBoxIntersecting(this IBox3DExtension box, IBox3DExtension otherBox, int decimalTolerance)
        {
            return box.GetBoundingBox3D().IsIntersecting(otherBox.GetBoundingBox3D(), decimalTolerance);
        }
        public static bool IsBoxIntersecting(this IBox3DExtension box, BoundingBox3D otherBox)
        {
            return box.GetBoundingBox3D().IsIntersecting(otherBox);
        }

        public static bool IsBoxIntersecting(this IBox3DExtension box, BoundingBox3D otherBox, int decimalTolerance)
        {
            return box.GetBoundingBox3D().IsIntersecting(otherBox, decimalTolerance);
        }
        /// <summary>
        /// The order matters: box supplies the receiver and otherBox the argument, so swapping them
        /// asks a different question.
        /// </summary>
        public static bool IsBoxInside(this IBox3DExtension box, IBox3DExtension otherBox)
        {
            return box.GetBoundingBox3D().IsBoxInside(otherBox.GetBoundingBox3D());
        }

        public static bool IsBoxInside(this IBox3DExtension box, IBox3DExtension otherBox, int decimalTolerance)
        {
            return box.GetBoundingBox3D().IsBoxInside(otherBox.GetBoundingBox3D(), decimalTolerance);
        }
        public static bool IsPointInsideBox(this IBox3DExtension box, Point3D point)
        {
            return box.GetBoundingBox3D().IsPointInside(point);
        }

        public static bool IsPointInsideBox(this IBox3DExtension box, Point3D point, int decimalTolerance)
        {
            return box.GetBoundingBox3D().IsPointInside(point, decimalTolerance);
        }
    }
}
