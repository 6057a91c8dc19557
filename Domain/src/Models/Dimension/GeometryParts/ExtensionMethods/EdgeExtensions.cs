/*
 * Counts crossings of a horizontal ray running from a point toward +x with a single edge. The
 * result is 0 for no counted crossing, 1 for a counted crossing, and 2 when the point lies on the
 * edge within tolerance. Straight edges go through LineRayIsIntersectingLine, which hands
 * horizontal ones to LineParallelToRay. Circles and arcs go through
 * LineRayIsIntersectingArcCircle, which filters arc roots with IsPointOnArcSide.
 */
using Domain.DataTransferObject.Enums;
using System;
using System.Linq;
using Common.Geometry;

namespace Domain.Models.Dimension.GeometryParts.ExtensionMethods
{
    public static class EdgeExtensions
    {
        /// <summary>
        /// Only the first and last points are used: x is solved on the infinite line at the point's
        /// height, and then the segment's y range decides. Example: edge (0,0)-(2,2) and point
        /// (0,1) give a=1, b=0 and xInEdge=1, which is right of the point; since 0 &lt;= 1 &lt; 2,
        /// the result is 1.
        /// </summary>
        internal static int LineRayIsIntersectingLine(this IEdge edge, Point2D point, double tolerance)
        {
            var inLinePointStart = edge.Points.First();
            var inLinePointEnd = edge.Points.Last();

            // if parallel line on plane
            if (Math.Abs(inLinePointStart.Y - inLinePointEnd.Y) < tolerance)
            {
                return LineParallelToRay(point, inLinePointStart, inLinePointEnd, tolerance);
            }

            double xInEdge;
            // if vertical line
            if (Math.Abs(inLinePointStart.X - inLinePointEnd.X) < tolerance)
            {
                xInEdge = inLinePointStart.X;
            }
            else
            {
                var a = (inLinePointStart.Y - inLinePointEnd.Y) / (inLinePointStart.X - inLinePointEnd.X);
                var b = inLinePointStart.Y - inLinePointStart.X * a;

                // x value of line at same y value as point
                xInEdge = (point.Y - b) / a;
            }

            // if ray is behind the line return false
            if (tolerance < point.X - xInEdge)
            {
                return 0;
            }

            //on edge min max catched
            if (Math.Abs(xInEdge - point.X) < tolerance)
            {
                // The y check uses the edge's minimum and maximum sizes, so a point near the
                // infinite line but beyond the segment's ends gives 0 instead of 2.
                if (point.Y + tolerance < edge.GetMinimumSizesXY().Y || edge.GetMaximumSizesXY().Y < point.Y - tolerance)
                {
                    return 0;
                }
                return 2;
            }

            // point is not left from the a or b inLinePoint
            var minY = Math.Min(inLinePointStart.Y, inLinePointEnd.Y);
            // The y range is half-open, with the lower end counting and the upper end not, so a
            // vertex where the outline passes through the ray's height is counted by only one of
            // its two edges.
            if (point.Y < minY)
            {
                return 0;
            }

            var maxY = Math.Max(inLinePointStart.Y, inLinePointEnd.Y);
            if (maxY <= point.Y)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Solves (x - a)² + (eta - b)² = r², rewritten as x² - 2ax + gamma = 0, for the circle
        /// around Points[0]. Example: center (0,0), r 1 and point (0,0) give gamma -1, discriminant
        /// 4 and roots 1 and -1; one root lies to the right, so the result is 1. From (-2,0) both
        /// roots lie to the right, so the result is 0.
        /// </summary>
        internal static int LineRayIsIntersectingArcCircle(this IEdge edge, Point2D point, double tolerance)
        {
            // circle messure 
            var a = edge.Points[0].X;
            var b = edge.Points[0].Y;
            var r = edge.Radius;
            var eta = point.Y;

            //quadratic formula parameters
            const double alpha = 1;
            var beta = -2 * a;
            var gamma = Math.Pow(a, 2) + Math.Pow(b, 2) + Math.Pow(eta, 2) - 2 * b * eta - Math.Pow(r, 2);
            var discriminant = Math.Pow(beta, 2) - 4 * alpha * gamma;

            if (discriminant < 0)
            {
                return 0;
            }

            double x1 = (-beta + Math.Sqrt(discriminant)) / (2 * alpha);
            double x2 = (-beta - Math.Sqrt(discriminant)) / (2 * alpha);

            var x1Point = true;
            var x2Point = true;
            if (edge.EdgeType == EdgeType.Arc)
            {
                // if next point next to edge line, unsure of both
                x1Point = IsPointOnArcSide(edge, new Point2D(x1, eta));
                x2Point = IsPointOnArcSide(edge, new Point2D(x2, eta));
            }

            var intersections = 0;
            if (x2Point)
            {
                if (Math.Abs(point.X - x2) < tolerance)
                {
                    return 2;
                }

                if (point.X < x2)
                {
                    intersections++;
                }
            }

            if (x1Point)
            {
                if (Math.Abs(point.X - x1) < tolerance)
                {
                    return 2;
                }
                if (point.X < x1)
                {
                    intersections++;
                }
            }

            // Only a single root right of the point counts as a crossing. Two roots or none give
            // 0, and so does a tangent, whose two equal roots are counted together.
            if (intersections != 1)
            {
                return 0;
            }

            return 1;
        }


        private static int LineParallelToRay(Point2D point, Point2D lineStart, Point2D lineEnd ,double tolerance)
        {
            var minValue = Math.Min(lineStart.X, lineEnd.X);
            var maxValue = Math.Max(lineStart.X, lineEnd.X);

            // the line is parallel to the ray see if it is in between or before
            if (minValue < point.X && point.X < maxValue &&
                Math.Abs(lineStart.Y - point.Y) < tolerance)
            {
                return 2;
            }

            return 0;
        }

        /// <summary>
        /// Orders the arc's ends by angle, then takes the dot product of the vector from the
        /// lower-angle end to the point with the chord's counter-clockwise perpendicular. A
        /// negative value counts as on the arc.
        /// </summary>
        private static bool IsPointOnArcSide(IEdge edge, Point2D point)
        {
            var arcStart = edge.StartAngle < edge.EndAngle ? edge.GetStartPoint2D() : edge.GetEndPoint2D();
            var arcEnd = edge.StartAngle < edge.EndAngle ? edge.GetEndPoint2D() : edge.GetStartPoint2D();

            var arcStartIntersection = new Point2D(arcStart, point);
            var direction = new Point2D(arcStart, arcEnd).GetPerpendicularCounterClockwise();

            // if dot product is positive the arc is to the left of the line, which means the arc is outside the circle.
            return arcStartIntersection.DotProduct(direction) < 0;
        }
    }
}
