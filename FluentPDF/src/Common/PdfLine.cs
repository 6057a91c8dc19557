using System;

namespace FluentPDF.Common {
    /// <summary>
    /// Line object represented as a given point the line is going through and a vector representing the direction.
    /// Completely parameterized as:
    /// l = point + lambda * direction;
    /// with lambda being a real number.
    /// </summary>
    public class PdfLine
    {
        public PdfPoint Point
        {
            get;
        }
        public PdfPoint Direction
        {
            get;
        }

        public PdfLine(PdfPoint point1, PdfPoint point2)
        {
            Point = point1;
            // Direction is normalised to unit length, so lambda in GetPointOnLine equals the
            // distance from Point.
            Direction = new PdfPoint(point1, point2).ConvertToUnitVector();
        }

        /// <summary>
        /// Get the point on the line for a given lambda.
        /// </summary>
        /// <param name="lambda"> Real number to parameterize the line with. </param>
        /// <returns> Point on line. </returns>
        public PdfPoint GetPointOnLine(double lambda)
        {
            // Both vectors are copied so that Point and Direction stay unchanged.
            return Point.DeepCopy().Add(Direction.DeepCopy().Scale(lambda));
        }

        /// <summary>
        /// Gets y for given x value.
        /// </summary>
        /// <param name="x"> X value to parameterize line. </param>
        /// <returns> Y-value. </returns>
        public double GetYAtXLocation(double x)
        {
            // Lines closer to vertical than 10^-6 have no single y value for a given x, so NaN is
            // returned.
            if (Math.Abs(Direction.GetX()) < Math.Pow(10, -6))
                return double.NaN;

            var lambda = (x - Point.GetX()) / Direction.GetX();

            return GetPointOnLine(lambda).GetY();
        }
        /// <summary>
        /// Checks if the given point is on the line.
        /// </summary>
        /// <param name="point"> Point. </param>
        /// <param name="decimalTolerance"> The decimal tolerance. </param>
        /// <returns> True, if point is on line. </returns>
        public bool IsPointOnLine(PdfPoint point, int decimalTolerance = 6)
        {
            return Math.Abs(DistanceToPoint(point)) < Math.Pow(10, -decimalTolerance);
        }

        /// <summary>
        /// Calculates the distance between line and given point.
        /// </summary>
        /// <param name="point"> Point to check. </param>
        /// <returns> The absolute distance. </returns>
        public double DistanceToPoint(PdfPoint point)
        {
            return GetVectorFromLineToPoint(point).VectorLength();
        }

        /// <summary>
        /// Calculates the perpendicular vector between line and given point.
        /// </summary>
        /// <param name="point"> Point to check. </param>
        /// <returns> The perpendicular vector. </returns>
        public PdfPoint GetVectorFromLineToPoint(PdfPoint point)
        {
            var pointToLine = new PdfPoint(point, Point);
            // Removes the component of the vector that runs along the line, which leaves only the
            // perpendicular part. This relies on Direction having unit length.
            return pointToLine.Subtract(Direction.DeepCopy().Scale(pointToLine.DeepCopy().DotProduct(Direction)));
        }

        /// <summary>
        /// Get the intersection point with another line.
        /// </summary>
        /// <param name="other"> Other line to intersect with. </param>
        /// <param name="decimalTolerance"> Decimal tolerance to tell when lines are parallel. </param>
        /// <returns> Intersection point. </returns>
        public PdfPoint GetIntersection(PdfLine other, int decimalTolerance = 6)
        {
            // Parallel or coincident lines have no single intersection point, so null is returned.
            if (Direction.IsParallel(other.GetDirection(), decimalTolerance))
                return null;

            var p2MinusP = new PdfPoint(other.Point, Point);
            var d_Perp = other.GetDirection().DeepCopy().GetPerpendicularCounterClockwise();

            // Dotting with the other line's perpendicular cancels that line's own parameter, so
            // the equation can be solved for this line's lambda alone.
            var lambda = -d_Perp.DotProduct(p2MinusP) / d_Perp.DotProduct(Direction);

            return Point.DeepCopy().Add(Direction.DeepCopy().Scale(lambda));
        }

        /// <summary>
        /// Checks if this line is parallel to the other line.
        /// </summary>
        /// <param name="otherLine"> The other line. </param>
        /// <param name="decimalTolerance"> The decimal tolerance. </param>
        /// <returns> True, if lines are parallel. </returns>
        public bool IsParallel(PdfLine otherLine, int decimalTolerance = 6)
        {
            return otherLine != null && Direction.IsParallel(otherLine.Direction, decimalTolerance);
        }


        /// <summary>
        /// Get direction of the line.
        /// </summary>
        /// <returns> Direction of the line. </returns>
        public PdfPoint GetDirection()
        {
            return Direction;
        }


        /// <summary>
        /// Check if the line is the same as the other one.
        /// </summary>
        /// <param name="other"> The other line. </param>
        /// <returns> True, if the lines are equal. </returns>
        public bool Equals(PdfLine other)
        {
            return Equals(other, 6);
        }

        /// <summary>
        /// Check if the line is the same as the other one.
        /// </summary>
        /// <param name="other"> The other line. </param>
        /// <param name="decimalTolerance"> The decimal tolerance. </param>
        /// <returns> True, if the lines are equal. </returns>
        public bool Equals(PdfLine other, int decimalTolerance)
        {
            if (other == null)
                return false;

            // Lines are equal when they are parallel and the other line's anchor point lies on
            // this line, even if the two anchor points differ.
            if (!Direction.IsParallel(other.Direction, decimalTolerance))
                return false;

            return IsPointOnLine(other.Point, decimalTolerance);
        }

        /// <summary>
        /// Offsets the line by given amount.
        /// </summary>
        /// <param name="offset"> The offset. </param>
        /// <returns> Itself. </returns>
        public PdfLine Offset(double offset)
        {
            var perpendicular = Direction.DeepCopy().GetPerpendicularCounterClockwise();

            // This moves Point in place, so the line is changed, not copied. Positive offsets move
            // toward the counter-clockwise perpendicular of Direction.
            Point.Add(perpendicular.Scale(offset));

            return this;
        }

        /// <summary>
        /// Create a deepcopy of this PdfLine
        /// </summary>
        /// <returns> The deepcopy </returns>
        public PdfLine DeepCopy()
        {
            // The copy is rebuilt from two points one unit apart, which normalises Direction
            // again.
            return new PdfLine(Point.DeepCopy(), Point.DeepCopy().Add(Direction));
        }
    }
}
