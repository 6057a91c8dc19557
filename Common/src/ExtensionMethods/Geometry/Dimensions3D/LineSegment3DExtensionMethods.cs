/*
 * Splits collinear 3D segments into consecutive pieces. Every endpoint is projected onto one
 * direction, the distinct scalar positions are collected and sorted, and each pair of neighbours
 * becomes a new LineSegment3D. Get1DScalars supplies these positions, either as raw dot products
 * with a direction or, for a Line3D, measured from the line's point and rounded.
 * GetUnique3DLineSegments and GetLineSegmentsBetweenUniquePoints turn the positions back into
 * segments, and fewer than two distinct positions yield no segments. The remaining members pass
 * parallel-intersection, point-on-segment and length queries on to LineSegment3D.
 */
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using System.Collections.Generic;
using System.Linq;

namespace Common.ExtensionMethods.Geometry.Dimensions3D
{
    public static class LineSegment3DExtensionMethods
    {
        /// <summary>
        /// Keeps an element only when its segment and the given segment share more than one
        /// parallel intersection point; a single shared point is not enough.
        /// </summary>
        public static IEnumerable<T> GetWithMultipleParallelIntersections<T>(this IEnumerable<T> objects, LineSegment3D segment, int decimalTolerance) where T : ILineSegment3DExtension
        {
            return objects.Where(otherLine =>
                segment.GetParallelIntersections(otherLine.Get3DLineSegment(), decimalTolerance).Count > 1).ToList();
        }

        /// <summary>
        /// Every segment is projected on the direction of the first segment only, so the inputs are
        /// expected to lie along that direction. The HashSet removes only exact duplicates, so
        /// positions that differ by rounding noise produce extra tiny segments.
        /// </summary>
        public static IEnumerable<LineSegment3D> GetUnique3DLineSegments(this IEnumerable<ILineSegment3DExtension> lineSegments)
        {

            var uniqueSegments = new List<LineSegment3D>();
            var lineSegments3D = lineSegments.ToList();
            if (!lineSegments3D.Any())
            {
                return uniqueSegments;
            }
            var direction = lineSegments3D.First().Get3DDirection();
            var anotherLineSegment = lineSegments3D.First().Get3DLineSegment();
            var anotherLineSegment1DScalars = anotherLineSegment.Get1DScalars(direction);
            // zeroPoint is Point1 of the first segment moved back along direction by that
            // segment's first scalar. For example, scalars [2, 5] give Point1 minus 2 times
            // direction. Each rebuilt segment is then combined with zeroPoint through Add.
            var zeroPoint = direction.DeepCopy().Scale(-anotherLineSegment1DScalars[0]).Add(anotherLineSegment.Point1);
            var scalars = new HashSet<double>();

            foreach (var e in lineSegments3D)
            {
                var anotherLine = e.Get3DLineSegment();
                var scalars1 = anotherLine.Get1DScalars(direction);
                foreach (var scalar in scalars1)
                {
                    scalars.Add(scalar);
                }
            }
            // Sorting turns the distinct positions into breakpoints, and each adjacent pair
            // becomes one output segment.
            var orderedScalarList = scalars.OrderBy(x => x).ToList();


            // For example, scalars {0, 2} and {1, 3} sort to 0, 1, 2, 3 and yield the pieces 0–1,
            // 1–2 and 2–3, which splits the overlap.
            for (var i = 0; i < orderedScalarList.Count - 1; i++)
            {
                var p1 = direction.DeepCopy().Scale(orderedScalarList[i]);
                var p2 = direction.DeepCopy().Scale(orderedScalarList[i + 1]);
                var segment = LineSegment3D.NewLineSegment().Point1(p1).Point2(p2).Add(zeroPoint);
                uniqueSegments.Add(segment);
            }


            return uniqueSegments;
        }

        /// <summary>
        /// Returns raw dot products with no offset or rounding, in HashSet order, so callers must
        /// sort them. Exact duplicates collapse into one value.
        /// </summary>
        public static IEnumerable<double> Get1DScalars(this IEnumerable<ILineSegment3DExtension> lineSegments, Point3D direction)
        {
            var scalars = new HashSet<double>();

            foreach (var e in lineSegments)
            {
                var anotherLine = e.Get3DLineSegment();
                scalars.Add(direction.DotProduct(anotherLine.Point1));
                scalars.Add(direction.DotProduct(anotherLine.Point2));
            }

            return scalars;
        }


        /// <summary>
        /// Uses six decimal places by default.
        /// </summary>
        public static IEnumerable<double> Get1DScalars(this IEnumerable<ILineSegment3DExtension> lineSegments, Line3D line)
        {
            return Get1DScalars(lineSegments, line, 6);
        }

        /// <summary>
        /// Subtracts line.Point·Direction from each dot product so positions are measured from
        /// line.Point, and rounds them before insertion so values that match to decimalTolerance
        /// places merge. For example, Direction (1,0,0), Point (2,0,0) and endpoint (5,1,0) give 5
        /// − 2 = 3. The value is a true distance only when Direction has unit length.
        /// </summary>
        public static IEnumerable<double> Get1DScalars(this IEnumerable<ILineSegment3DExtension> lineSegments, Line3D line, int decimalTolerance)
        {
            var scalars = new HashSet<double>();
            var direction = line.Direction;
            var zeroPointScale = line.Point.DotProduct(line.Direction);
            foreach (var anotherLine in lineSegments.Select(x => x.Get3DLineSegment()))
            {
                scalars.Add(ExtensionMethods.Round(direction.DotProduct(anotherLine.Point1) - zeroPointScale, decimalTolerance));
                scalars.Add(ExtensionMethods.Round(direction.DotProduct(anotherLine.Point2) - zeroPointScale, decimalTolerance));
            }

            return scalars;
        }

        public static IEnumerable<LineSegment3D> GetLineSegmentsBetweenUniquePoints(this IEnumerable<ILineSegment3DExtension> lineSegments, Line3D line)
        {
            return GetLineSegmentsBetweenUniquePoints(lineSegments, line, 6);
        }

        /// <summary>
        /// Reusing an array, or materializing the input once, avoids enumerating a lazy source
        /// twice. Each pair of sorted positions is mapped back as line.Point plus Direction scaled
        /// by the position, so the output endpoints are built on line rather than taken from the
        /// inputs.
        /// </summary>
        public static IEnumerable<LineSegment3D> GetLineSegmentsBetweenUniquePoints(this IEnumerable<ILineSegment3DExtension> lineSegments, Line3D line, int decimalTolerance)
        {
            var allSegments = new List<LineSegment3D>();
            var enumerableLineSegments = lineSegments as ILineSegment3DExtension[] ?? lineSegments.ToArray();
            if (!enumerableLineSegments.Any())
            {
                return allSegments;
            }
            var zeroPoint = line.Point;
            var direction = line.Direction;


            var finalScalarList = enumerableLineSegments
                .Get1DScalars(line, decimalTolerance)
                .OrderBy(value => value)
                .ToList();



            for (var i = 0; i < finalScalarList.Count - 1; i++)
            {
                var startPoint = zeroPoint.DeepCopy().Add(direction.DeepCopy().Scale(finalScalarList[i]));
                var endPoint = zeroPoint.DeepCopy().Add(direction.DeepCopy().Scale(finalScalarList[i + 1]));
                var segment = LineSegment3D.NewLineSegment().Point1(startPoint).Point2(endPoint);
                allSegments.Add(segment);
            }

            return allSegments;
        }

        public static bool IsOnSegment(this ILineSegment3DExtension line, Point3D point)
        {
            return line.Get3DLineSegment().IsOnSegment(point);
        }

        /// <summary>
        /// Uses six decimal places unless a tolerance is given.
        /// </summary>
        public static IList<Point3D> GetParallelIntersections(this ILineSegment3DExtension lineSegment, ILineSegment3DExtension otherLineSegment3D, int decimalTolerance = 6)
        {
            return lineSegment.Get3DLineSegment().GetParallelIntersections(otherLineSegment3D.Get3DLineSegment(), decimalTolerance);
        }

        /// <summary>
        /// Intersects this segment with the other segment's infinite line, and a null result gives
        /// false. The method then checks only that the point lies on otherLineSegment3D's segment.
        /// </summary>
        public static bool IsNotParallelSegmentsIntersecting(this ILineSegment3DExtension lineSegment, ILineSegment3DExtension otherLineSegment3D)
        {
            var intersection = lineSegment.GetIntersection(otherLineSegment3D.Get3DLine());
            if (intersection == null)
            {
                return false;
            }

            return otherLineSegment3D.Get3DLineSegment().IsOnSegment(intersection);
        }
        public static bool IsNotParallelSegmentsIntersecting(this ILineSegment3DExtension lineSegment, LineSegment3D otherLineSegment3D)
        {
            var intersection = lineSegment.GetIntersection(otherLineSegment3D.Get3DLine());
            if (intersection == null)
            {
                return false;
            }

            return otherLineSegment3D.Get3DLineSegment().IsOnSegment(intersection);
        }

        public static bool IsOnSegment(this ILineSegment3DExtension line, Point3D point, int decimalTolerance)
        {
            return line.Get3DLineSegment().IsOnSegment(point, decimalTolerance);
        }

        public static double GetLength(this ILineSegment3DExtension line)
        {
            return line.Get3DLineSegment().GetLength();
        }
    }
}
