/*
 * Filters, deduplicates and searches collections of objects that can report a plane, and tests
 * whether points, lines or segments lie on an object's plane. Each method first turns every item
 * into a Plane via GetPlane, then relies on the Plane's own equality, parallel or containment
 * tests. Overloads without a tolerance pass a fixed digit count: 6 for lines, segments and
 * parallel tests, 5 for points, while the unique, GetOnPlane and two-plane IsOnPlane overloads
 * call Plane equality with no tolerance. Unique-plane methods keep first occurrences in input
 * order, and the filter methods copy their results into lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;

namespace Common.ExtensionMethods.Geometry.Dimensions3D
{
    public static class PlaneExtensionMethods
    {
        #region Obtaining unique planes

        public static IEnumerable<Plane> GetUniquePlanes(this IEnumerable<IPlaneExtension> planes)
        {
            var uniquePlanes = new List<Plane>();

            // The query is lazy, so the where clause sees uniquePlanes as it grows inside the
            // loop; for input A, B, then a plane equal to A, the third is skipped, giving [A, B].
            // Each check scans the whole list, so cost grows with the square of the count.
            foreach (var plane in from planeExtension in planes
                select planeExtension.GetPlane()
                into plane
                where !uniquePlanes.Any(x => x.Equals(plane))
                select plane)
            {
                uniquePlanes.Add(plane);
            }

            return uniquePlanes;
        }


        /// <summary>
        /// Same as the overload above, but two planes count as equal when Plane.Equals matches them
        /// at the given number of decimal places.
        /// </summary>
        public static IEnumerable<Plane> GetUniquePlanes(this IEnumerable<IPlaneExtension> planes, int decimalTolerance)
        {
            var uniquePlanes = new List<Plane>();

            foreach (var plane in from planeExtension in planes
                select planeExtension.GetPlane()
                into plane
                where !uniquePlanes.Any(x => x.Equals(plane, decimalTolerance))
                select plane)
            {
                uniquePlanes.Add(plane);
            }

            return uniquePlanes;
        }


        public static IEnumerable<Plane> GetUniqueVerticalPlanes(this IEnumerable<IPlaneExtension> planes)
        {
            var uniqueVerticalPlanes = new List<Plane>();

            // Only vertical planes are kept, and one equal to an earlier kept plane is dropped;
            // planes that are not vertical never enter the list.
            foreach (var plane in from line in planes
                select line.GetPlane()
                into plane
                where plane.IsVerticalPlane() && !uniqueVerticalPlanes.Any(x => x.Equals(plane))
                select plane)
            {
                uniqueVerticalPlanes.Add(plane);
            }

            return uniqueVerticalPlanes;
        }


        public static IEnumerable<Plane> GetUniqueHorizontalPlanes(this IEnumerable<IPlaneExtension> planes)
        {
            var uniqueHorizontalPlanes = new List<Plane>();

            // Mirror of the vertical version, keeping only horizontal planes.
            foreach (var plane in from line in planes
                select line.GetPlane()
                into plane
                where plane.IsHorizontalPlane() && !uniqueHorizontalPlanes.Any(x => x.Equals(plane))
                select plane)
            {
                uniqueHorizontalPlanes.Add(plane);
            }

            return uniqueHorizontalPlanes;
        }

        #endregion


        #region Obtaining

        public static IEnumerable<T> GetOnPlane<T>(this IEnumerable<T> planes, Plane plane) where T : IPlaneExtension
        {
            // ToList runs the filter at once, so GetPlane is called for every item now and the
            // result does not change if the source does later.
            return planes.Where(planeExtension => plane.Equals(planeExtension.GetPlane())).ToList();
        }


        public static IEnumerable<T> GetOnPlane<T>(this IEnumerable<T> planes, Plane plane, int decimalTolerance) where T : IPlaneExtension
        {
            return planes.Where(planeExtension => plane.Equals(planeExtension.GetPlane(), decimalTolerance)).ToList();
        }


        public static IEnumerable<T> GetNotOnPlane<T>(this IEnumerable<T> planes, Plane plane) where T : IPlaneExtension
        {
            // Complement of the exact GetOnPlane: returns the items whose plane differs from the
            // given one.
            return planes.Where(planeExtension => !plane.Equals(planeExtension.GetPlane())).ToList();
        }


        public static IEnumerable<T> GetParallelToPlane<T>(this IEnumerable<T> planes, Plane plane) where T : IPlaneExtension
        {
            // Compares only the normal vectors, so planes that are offset but parallel still
            // match.
            return planes.Where(planeExtension => plane.NormalVector3D.IsParallel(planeExtension.GetPlane().NormalVector3D, 6)).ToList();
        }


        public static IEnumerable<T> GetNotParallelToPlane<T>(this IEnumerable<T> planes, Plane plane) where T : IPlaneExtension
        {
            return planes.Where(planeExtension =>!plane.NormalVector3D.IsParallel(planeExtension.GetPlane().NormalVector3D, 6)).ToList();
        }

        #endregion


        #region Is on the plane

        public static bool IsOnPlane(this IPlaneExtension plane, IPlaneExtension otherPlane)
        {
            return plane.GetPlane().Equals(otherPlane.GetPlane());
        }


        /// <summary>
        /// Returns the position of the first plane containing the point, or -1 when none does or
        /// the sequence is empty.
        /// </summary>
        public static int IsOnPlaneIndex(this IEnumerable<IPlaneExtension> planes, Point3D point)
        {
            var index = 0;

            foreach (var plane in planes.Select(x=>x.GetPlane()))
            {
                if (plane.IsPointOnPlane(point, 5))
                    return index;

                index++;
            }

            return -1;
        }


        public static int IsOnPlaneIndex(this IEnumerable<IPlaneExtension> planes, ILine3DExtensions line)
        {
            var index = 0;

            foreach (var plane in planes.Select(x=>x.GetPlane()))
            {
                if (plane.IsOnPlane(line, 6))
                    return index;

                index++;
            }

            return -1;
        }


        public static int IsOnPlaneIndex(this IEnumerable<IPlaneExtension> planes, IPlaneExtension planeToCheck)
        {
            var index = 0;
            // planeToCheck's plane is taken once before the loop rather than for each item
            // compared.
            var plane = planeToCheck.GetPlane();

            foreach (var plane2D in planes.Select(x=>x.GetPlane()))
            {
                if (plane2D.Equals(plane))
                    return index;

                index++;
            }

            return -1;
        }


        public static bool IsOnSamePlane(this IPlaneExtension plane, IPlaneExtension otherPlane, int decimalTolerance)
        {
            // Unlike the two-plane IsOnPlane, which uses exact equality, this compares the planes
            // at the given decimal tolerance.
            return plane.GetPlane().Equals(otherPlane.GetPlane(), decimalTolerance);
        }


        public static bool IsOnPlane(this IPlaneExtension plane, ILine3DExtensions line)
        {
            return plane.GetPlane().IsOnPlane(line.Get3DLine(), 6);
        }


        public static bool IsOnPlane(this IPlaneExtension plane, ILine3DExtensions line, int decimalTolerance)
        {
            return plane.GetPlane().IsOnPlane(line.Get3DLine(), decimalTolerance);
        }


        public static bool IsOnPlane(this IPlaneExtension plane, LineSegment3D lineSegment)
        {
            // Tests the line the segment gives through GetLine rather than the segment's
            // endpoints.
            return plane.GetPlane().IsOnPlane(lineSegment.GetLine(), 6);
        }


        public static bool IsOnPlane(this IPlaneExtension plane, LineSegment3D lineSegment, int decimalTolerance)
        {
            return plane.GetPlane().IsOnPlane(lineSegment.GetLine(), decimalTolerance);
        }


        public static bool IsOnPlane(this IPlaneExtension plane, Line3D line)
        {
            return plane.GetPlane().IsOnPlane(line, 6);
        }


        public static bool IsOnPlane(this IPlaneExtension plane, Line3D line, int decimalTolerance)
        {
            return plane.GetPlane().IsOnPlane(line, decimalTolerance);
        }


        public static bool IsOnPlane(this IPlaneExtension plane, Point3D point)
        {
            // Points default to 5 decimal places, one fewer than the line overloads.
            return plane.GetPlane().IsPointOnPlane(point, 5);
        }


        public static bool IsOnPlane(this IPlaneExtension plane, Point3D point, int decimalTolerance)
        {
            return plane.GetPlane().IsPointOnPlane(point, decimalTolerance);
        }

        #endregion
    }
}
