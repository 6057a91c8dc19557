/*
 * Adapts ILineSegment2DExtension objects to LineSegment2D queries by unwrapping them with
 * GetLineSegment. Each query ends with either ToleranceDefault or Tolerance(decimalTolerance), and
 * each pair of overloads differs only in that final call: the form without a tolerance takes the
 * query's default, and the int form sets the decimal places explicitly. The parallel-intersection
 * methods narrow the intersection query with OnlyParallelIntersections before finishing it, then
 * copy the points into a new list.
 */
using Common.Geometry;
using Common.Interfaces.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace Common.ExtensionMethods.Geometry
{
    public static class LineSegment2DExtensionMethods
    {
        /// <summary>
        /// The tolerance call ends the chain and yields the points, and ToList copies them into a
        /// list the caller owns.
        /// </summary>
        public static IList<Point2D> GetParallelIntersections(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine)
        {
            return line.GetLineSegment().GetIntersection(otherLine.GetLineSegment()).OnlyParallelIntersections().ToleranceDefault().ToList();
        }


        public static IList<Point2D> GetParallelIntersections(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine, int decimalTolerance)
        {
            return line.GetLineSegment().GetIntersection(otherLine.GetLineSegment()).OnlyParallelIntersections().Tolerance(decimalTolerance).ToList();
        }

        /// <summary>
        /// Behaves like the overloads above, except the other segment is already a LineSegment2D
        /// and needs no unwrapping.
        /// </summary>
        public static IList<Point2D> GetParallelIntersections(this ILineSegment2DExtension line, LineSegment2D otherLineSegment2D)
        {
            return line.GetLineSegment().GetIntersection(otherLineSegment2D).OnlyParallelIntersections().ToleranceDefault().ToList();
        }


        public static IList<Point2D> GetParallelIntersections(this ILineSegment2DExtension line, LineSegment2D otherLineSegment2D, int decimalTolerance)
        {
            return line.GetLineSegment().GetIntersection(otherLineSegment2D).OnlyParallelIntersections().Tolerance(decimalTolerance).ToList();
        }

        /// <summary>
        /// IsOn returns a query, and the tolerance call turns it into the bool.
        /// </summary>
        public static bool IsOnSegment(this ILineSegment2DExtension line, Point2D point)
        {
            return line.GetLineSegment().IsOn(point).ToleranceDefault();
        }


        public static bool IsOnSegment(this ILineSegment2DExtension line, Point2D point, int decimalTolerance)
        {
            return line.GetLineSegment().IsOn(point).Tolerance(decimalTolerance);
        }

        /// <summary>
        /// Segment-on-segment checks have no fluent tolerance call: IsOn returns the bool directly,
        /// and the int overload passes decimalTolerance as an argument.
        /// </summary>
        public static bool IsOnSegment(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine)
        {
            return line.GetLineSegment().IsOn(otherLine.GetLineSegment());
        }

        public static bool IsOnSegment(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine, int decimalTolerance)
        {
            return line.GetLineSegment().IsOn(otherLine.GetLineSegment(), decimalTolerance);
        }

        /// <summary>
        /// The intersection test uses the same two-step pattern: IsIntersecting builds the query
        /// and the tolerance call decides it.
        /// </summary>
        public static bool IsIntersecting(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine)
        {
            return line.GetLineSegment().IsIntersecting(otherLine.GetLineSegment()).ToleranceDefault();
        }

        public static bool IsIntersecting(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine, int decimalTolerance)
        {
            return line.GetLineSegment().IsIntersecting(otherLine.GetLineSegment()).Tolerance(decimalTolerance);
        }

        public static double GetLength(this ILineSegment2DExtension line)
        {
            return line.GetLineSegment().GetLength();
        }

        /// <summary>
        /// Finishes the same GetIntersection query as a single Point2D instead of narrowing it to
        /// parallel points.
        /// </summary>
        public static Point2D GetIntersection(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine)
        {
            return line.GetLineSegment().GetIntersection(otherLine.GetLineSegment()).ToleranceDefault();
        }

        public static Point2D GetIntersection(this ILineSegment2DExtension line, ILineSegment2DExtension otherLine, int decimalTolerance)
        {
            return line.GetLineSegment().GetIntersection(otherLine.GetLineSegment()).Tolerance(decimalTolerance);
        }

        /// <summary>
        /// These overloads accept a LineSegment2D directly but otherwise match the two above.
        /// </summary>
        public static Point2D GetIntersection(this ILineSegment2DExtension line, LineSegment2D otherLine)
        {
            return line.GetLineSegment().GetIntersection(otherLine).ToleranceDefault();
        }

        public static Point2D GetIntersection(this ILineSegment2DExtension line, LineSegment2D otherLine, int decimalTolerance)
        {
            return line.GetLineSegment().GetIntersection(otherLine).Tolerance(decimalTolerance);
        }


    }
}
