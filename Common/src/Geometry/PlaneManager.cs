/*
 * Filters collections of planes and quaternions down to distinct entries, keeping the first of
 * each group in input order. Each candidate is compared against the results kept so far, so the
 * work grows with the square of the input size. Planes count as the same when their normals are
 * parallel and the candidate's point lies on the kept plane. Quaternions count as the same when
 * their forward vectors are parallel at 9 decimals. Empty input gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry
{
    public sealed class PlaneManager : global::Common.Geometry.Common.IPlaneManager
    {
        public IEnumerable<Quaternion> GetQuaternionsWithUniqueParallelForwardVector(IEnumerable<Quaternion> planes)
        {
            var toReturn = new List<Quaternion>();
            foreach (var plane in planes)
            {
                if (!DirectionExist(plane.GetForwardVector(), toReturn))
                    toReturn.Add(plane);
            }
            return toReturn;
        }

        public IEnumerable<Plane> GetUniquePlanes(IEnumerable<Plane> planes)
        {
            var toReturn = new List<Plane>();
            foreach (var plane in planes)
            {
                if (!PlaneExist(plane, toReturn))
                    toReturn.Add(plane);
            }
            return toReturn;
        }

        public IEnumerable<Plane> GetUniquePlanes(IEnumerable<Plane> planes, int decimalTolerance)
        {
            var toReturn = new List<Plane>();
            foreach (var plane in planes)
            {
                if (!PlaneExist(plane, toReturn, decimalTolerance))
                    toReturn.Add(plane);
            }
            return toReturn;
        }

        /// <summary>
        /// Horizontal planes at different heights stay separate, since neither plane's point lies
        /// on the other.
        /// </summary>
        public IEnumerable<Plane> GetHorizontalPlanes(IEnumerable<Plane> planes)
        {
            return GetUniquePlanes(plane => plane.IsHorizontalPlane(), planes);
        }

        public IEnumerable<Plane> GetVerticalPlanes(IEnumerable<Plane> planes)
        {
            return GetUniquePlanes(plane => plane.IsVerticalPlane(), planes);
        }

        /// <summary>
        /// Filters with the predicate first, then removes duplicates at the default 6 decimals.
        /// </summary>
        private static IEnumerable<Plane> GetUniquePlanes(Func<Plane, bool> lambda, IEnumerable<Plane> planes)
        {
            var toReturn = new List<Plane>();
            foreach (var plane in planes.Where(lambda))
            {
                if (!PlaneExist(plane, toReturn))
                    toReturn.Add(plane);
            }
            return toReturn;
        }

        /// <summary>
        /// The point test is fixed at 4 decimals, while decimalTolerance applies to the normals;
        /// the loop stops at the first match and gives false for an empty list.
        /// </summary>
        private static bool PlaneExist(Plane planeToCheck, IEnumerable<Plane> planes, int decimalTolerance = 6)
        {
            var questionMarkInternal = false;
            foreach (var plane in planes)
            {
                questionMarkInternal = plane.IsPlaneParallel(planeToCheck.NormalVector3D, decimalTolerance)
                    && plane.IsPointOnPlane(planeToCheck.Point, 4);
                if (questionMarkInternal)
                    break;
            }
            return questionMarkInternal;
        }

        /// <summary>
        /// Stops at the first kept quaternion whose forward vector is parallel to the candidate at
        /// 9 decimal places.
        /// </summary>
        private static bool DirectionExist(Point3D planeToCheck, IEnumerable<Quaternion> planes)
        {
            var toReturn = false;
            foreach (var plane in planes)
            {
                toReturn = plane.GetForwardVector().IsParallel(planeToCheck, 9);
                if (toReturn)
                    break;
            }
            return toReturn;
        }
    }
}
