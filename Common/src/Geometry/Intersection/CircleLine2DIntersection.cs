/*
 * Intersects a circle with an infinite line using the circle-line formula for a circle centred at
 * the origin. The constructor shifts two points of the line by the circle's centre. The
 * discriminant r²·dr² − D² decides whether the line misses. The two solution points are shifted
 * back and gathered in a tolerance-aware set, so a tangent line yields one point.
 */
using System.Collections.Generic;
using Common.Geometry.EqualityComparer;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class CircleLine2DIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Circle2D circle;
        private readonly Point2D linePoint1;
        private readonly Point2D linePoint2;

        internal CircleLine2DIntersection(Circle2D circle, Line2D line)
        {
            this.circle = circle;
            // The points are moved so that the circle's centre becomes the origin, as the formula
            // requires. A copy is taken before subtracting from line.Point.
            linePoint1 = line.Point.DeepCopy().Subtract(circle.Center);
            linePoint2 = line.GetPointOnLine(1).Subtract(circle.Center);
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            return GetIntersections(tolerance);
        }

        // https://mathworld.wolfram.com/Circle-LineIntersection.html
        // http://mathworld.wolfram.com/Circle-LineIntersection.html
        private IList<Point2D> GetIntersections(double tolerance)
        {
            HashSet<Point2D> temp = new HashSet<Point2D>(new Point2DComparer(tolerance));
            double discriminant = Discriminant();

            // A slightly negative discriminant within the tolerance is treated as tangency rather
            // than a miss. For example, −1e-9 with tolerance 1e-6 continues and is clamped to zero
            // below.
            if (discriminant < -tolerance)
            {
                return new List<Point2D>();
            }

            // Clamping keeps Math.Sqrt from returning NaN for the tolerated negative values.
            discriminant = discriminant < 0.0 ? 0.0 : discriminant;

            double lineDeterminant = LineDeterminant();

            Point2D lineVector = LineVector();
            // dr2 is the squared length of the line vector. It is zero if the two line points
            // coincide, and the divisions below would then be infinite or NaN.
            double dr2 = lineVector.X * lineVector.X + lineVector.Y * lineVector.Y;
            double squareRoot = System.Math.Sqrt(discriminant);

            // Example: radius 1, centred line points (0,0) and (1,0). Then dx=1, dy=0, D=0 and the
            // discriminant is 1. Since Sign(0)=1, Q1=(1,0) and Q2=(−1,0).
            double sPointQ1X = (lineDeterminant * lineVector.Y + Sign(lineVector.Y) * lineVector.X * squareRoot) / dr2;
            double sPointQ1Y = (-lineDeterminant * lineVector.X + System.Math.Abs(lineVector.Y) * squareRoot) / dr2;
            double sPointQ2X = (lineDeterminant * lineVector.Y - Sign(lineVector.Y) * lineVector.X * squareRoot) / dr2;
            double sPointQ2Y = (-lineDeterminant * lineVector.X - System.Math.Abs(lineVector.Y) * squareRoot) / dr2;

            // Both points are shifted back by the circle's centre, and the set merges them when
            // they are equal within the tolerance.
            temp.Add(new Point2D(sPointQ1X, sPointQ1Y).Add(circle.Center));
            temp.Add(new Point2D(sPointQ2X, sPointQ2Y).Add(circle.Center));
            return new List<Point2D>(temp);
        }

        /// <summary>
        /// Zero counts as positive, so this never returns 0 and the ±x split still works for
        /// horizontal lines.
        /// </summary>
        private static double Sign(double x)
        {
            return x < 0 ? -1 : 1;
        }

        private double LineDeterminant()
        {
            // This is the determinant x1·y2 − x2·y1 of the two centred line points, the D of the
            // formula.
            return linePoint1.X * linePoint2.Y - linePoint2.X * linePoint1.Y;
        }

        private double Discriminant()
        {
            // r² times the squared line length, minus D². A positive value means two crossings,
            // zero means a tangent, and a negative value means a miss.
            double lineLength = LineVector().GetLength();
            return System.Math.Pow(circle.Radius, 2) * System.Math.Pow(lineLength, 2) -
                   System.Math.Pow(LineDeterminant(), 2);
        }

        private Point2D LineVector()
        {
            // The vector between the two centred line points, called dx, dy in the formula.
            return new Point2D(linePoint1, linePoint2);
        }
    }
}
