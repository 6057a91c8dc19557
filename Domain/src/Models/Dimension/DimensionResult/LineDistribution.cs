/*
 * Describes a linear load segment running from value y1 at x1 to value y2 at x2. It inherits its
 * fields from LineDistributionDto, so ConvertToDto can return the object itself. The resultants
 * treat the segment as a trapezoid, using its area for the force and its centroid for the
 * location. The between-points variants first clip the requested range to the segment.
 */
using Common.Geometry;
using Common.Geometry.Builder.Line;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.DimensionResult;
using System;

namespace Domain.Models.Dimension.DimensionResult
{
    public class LineDistribution : LineDistributionDto, ILineDistribution
    {
        public LineDistribution() { }
        /// <summary>
        /// Orders the ends so that x1 is the smaller position, carrying each value with its
        /// position. Equal positions take the second branch, which gives the same segment.
        /// </summary>
        public LineDistribution(double point1, double value1, double point2, double value2)
        {
            if (point1 < point2)
            {
                this.x1 = point1;
                this.x2 = point2;
                this.y1 = value1;
                this.y2 = value2;
            }
            else
            {
                this.x1 = point2;
                this.x2 = point1;
                this.y1 = value2;
                this.y2 = value1;
            }
        }

        public LineDistributionDto ConvertToDto()
        {
            return this;
        }

        public double GetCenterX()
        {
            return (x1 + x2) / 2.0;
        }

        public double GetMinimumValue()
        {
            return Math.Min(y1, y2);
        }

        public double GetMaximumValue()
        {
            return Math.Max(y1, y2);
        }

        public double GetMaximumAbsoluteValue()
        {
            return Math.Max(Math.Abs(y1), Math.Abs(y2));
        }

        public double GetLength()
        {
            return x2 - x1;
        }

        /// <summary>
        /// Trapezoid area: y1 of 2 and y2 of 4 over x from 0 to 3 gives 3 × 3 = 9.
        /// </summary>
        public double GetResultant()
        {
            return GetAverage() * (x2 - x1);
        }

        /// <summary>
        /// Multiplies by the absolute position of the resultant, so this is the moment about x = 0.
        /// </summary>
        public double GetResultantMoment()
        {
            return GetResultant() * GetResultantLocation();
        }

        /// <summary>
        /// Points more than 1e-4 outside the segment give 0. Inside, the value is interpolated, so
        /// a segment over 0..4 with values 2..6 gives 3 at x = 1.
        /// </summary>
        public double GetLoadAt(double x)
        {
            if (Math.Abs(x2 - x1) < 0.00001) return x1;
            if (x < x1 - 0.0001 || x2 < x - 0.0001) return 0;
            return y1 + (x - x1) * (y2 - y1) / (x2 - x1);
        }

        public LineSegment2D GetLineSegment2D()
        {
            return LineSegment2D.NewLineSegment().Point1(new Point2D(x1, 0.0)).Point2(new Point2D(x2, 0.0));
        }

        /// <summary>
        /// Example: segment [0,4] at a flat 2 with a range from 1 to 10 clamps to 1..4 and gives 2
        /// × 3 = 6.
        /// </summary>
        public double GetResultantBetweenPoints(double point1, double point2)
        {
            var min = Math.Min(Math.Max(x1, point1), x2);
            var max = Math.Min(Math.Max(x1, point2), x2);

            var minVal = GetLoadAt(min);
            var maxVal = GetLoadAt(max);

            var length = max - min;

            return ((maxVal + minVal) / 2) * length;
        }

        /// <summary>
        /// Moment about point1: the flat part, minVal × length, acts at its middle, and the
        /// triangular rest acts two thirds along. A flat 2 on [0,4] taken from 0 gives 8 × 2 = 16.
        /// </summary>
        public double GetResultantMomentBetweenPoints(double point1, double point2)
        {
            var min = Math.Min(Math.Max(x1, point1), x2);
            var max = Math.Min(Math.Max(x1, point2), x2);

            var minVal = GetLoadAt(min);
            var maxVal = GetLoadAt(max);

            var length = max - min;

            return ((minVal) * length) * (min - point1 + (length / 2)) +
                   ((maxVal - minVal) * length) * (min - point1 + ((2 * length) / 3)) / 2;
        }

        /// <summary>
        /// Centroid measured from x1. With y1 of 0, y2 of 6 and a length of 3, the resultant is 9
        /// and the moment is 6 × 9 / 3 = 18, so the location is x1 + 2.
        /// </summary>
        public double GetResultantLocation()
        {
            var length = GetLength();
            var resultant = GetAverage() * length;

            var moment = y1 * length * length / 2 + (y2 - y1) * length * length / 3;

            // A zero resultant returns x1 to avoid dividing by zero.
            if (resultant == 0.0) return x1;

            return x1 + moment / resultant;
        }

        /// <summary>
        /// True only when this segment is flat and both ends of other match its y1 within
        /// 10^-decimalTolerance.
        /// </summary>
        public bool IsAllLoadValuesEqual(ILineDistribution other, int decimalTolerance)
        {
            var tolerance = Math.Pow(10, -decimalTolerance);

            if (Math.Abs(y1 - y2) > tolerance) return false;
            if (Math.Abs(other.y1 - y1) > tolerance) return false;

            return Math.Abs(other.y2 - y1) < tolerance;
        }

        public double GetMaximum()
        {
            return Math.Max(y1, y2);
        }

        public double GetMinimum()
        {
            return Math.Min(y1, y2);
        }

        public double GetAbsoluteMaximum()
        {
            return Math.Max(Math.Abs(y1), Math.Abs(y2));
        }

        public double GetAverage()
        {
            return (y1 + y2) / 2.0;
        }
        public double GetAverageAbsolute()
        {
            return Math.Abs(GetAverage());
        }

        public Point2D GetDirection()
        {
            return new Point2D(x2 - x1, y2 - y1);
        }

        public Line2D GetLine()
        {
            return Line2D.NewLine().StartPoint(x1, y1).EndPoint(x2, y2);
        }

        public LineSegment2D GetLineSegment()
        {
            return LineSegment2D.NewLineSegment().Point1(x1, y1).Point2(x2, y2);
        }
    }
}
