/*
 * Stores a linearly varying load between a start value and an end value over a Location2D. The
 * Location2D is held by reference, so point changes made through SetStartPoint, SetEndPoint or the
 * owning load's FixPointOrder show up here. The value at a point is interpolated from its distance
 * to the start point, and points off the segment get 0. Resultant, centroid and zero crossing
 * follow from the trapezoid formed by the two values. Tolerances are 10^-decimals, with decimals
 * taken from decimalSettings.Values() unless given.
 */
using System;
using JetBrains.Annotations;
using Common.ExtensionMethods.Geometry;
using Common.FileManagement;
using Domain.Models.Dimension.Loads.LineLoad;
using Common.Geometry;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Math;
using Domain.Interfaces;
using Domain.Settings;

namespace Domain.Rotation2D.Loads.Line
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class LoadSegment2D : ILineLoad<Point2D>, IForce, IAverage, IEquatable<LoadSegment2D>, ICloneable<LoadSegment2D>,
                ILineSegment2DExtension, IMinMax<double>
    {
        private readonly IDecimalSettings decimalSettings;
        private double startValue;
        private double endValue;
        private readonly Location2D location;

        public LoadSegment2D(IDecimalSettings decimalSettings, [NotNull] double startValue,
            [NotNull] double endValue, [NotNull] Location2D location)
        {
            this.decimalSettings = decimalSettings;
            this.startValue = startValue;
            this.endValue = endValue;
            this.location = location;
        }

        /// <summary>
        /// This negates in place and returns this, so every holder of this instance sees the flip.
        /// </summary>
        public LoadSegment2D SwitchDirection()
        {
            startValue *= -1;
            endValue *= -1;
            return this;
        }

        /// <summary>
        /// This changes the shared Location2D, so any owner holding it moves too.
        /// </summary>
        public LoadSegment2D SetStartPoint([NotNull] Point2D point)
        {
            location.SetStartPoint(point);
            return this;
        }

        public LoadSegment2D SetEndPoint([NotNull] Point2D point)
        {
            location.SetEndPoint(point);
            return this;
        }

        #region ILoad

        public double GetStartValue()
        {
            return startValue;
        }

        public double GetEndValue()
        {
            return endValue;
        }

        public Point2D GetStartPoint()
        {
            return location.GetStartPoint();
        }

        public Point2D GetEndPoint()
        {
            return location.GetEndPoint();
        }

        public bool IsForceConstant()
        {
            return IsForceConstant(decimalSettings.Values());
        }

        public bool IsForceConstant(int decimals)
        {
            // With 3 decimals the tolerance is 0.001; 2.0004 against 2.0 counts as constant.
            return Math.Abs(startValue - endValue) < Math.Pow(10, -decimals);
        }

        public double GetAverage()
        {
            return (startValue + endValue) / 2;
        }

        public double GetAverageAbsolute()
        {
            return Math.Abs(GetAverage());
        }

        public double GetResultant()
        {
           // This is the trapezoid area; for example, 2 and 4 over length 3 give 9.
           return GetAverage() * this.GetLength();
        }
       
        public double GetResultantAbsolute()
        {
            return Math.Abs(GetResultant());
        }

        #endregion

        #region ILineLoad

        public double GetLoadAtPoint(Point2D point)
        {
            return GetLoadAtPoint(point, 2);
        }

        /// <summary>
        /// This finds where the linear load crosses zero. With start -2, end 4 and length 6, the
        /// slope is 1 and the distance is 2 from the start. Values of equal sign give a point
        /// outside the segment, and a constant load returns the start point.
        /// </summary>
        public Point2D GetIntersectionPoint0()
        {
            if (IsForceConstant())
            {
                return GetStartPoint();
            }

            var slope = (endValue - startValue) / location.GetLength();
            var length = -startValue / slope;

            return GetDirection().ConvertToUnitVector().Scale(length).Add(GetStartPoint());
        }

        public double GetLoadClosestToPoint(Point2D point)
        {
            var result = this.GetLine().NearestPointOnLine(point);

            if (this.IsOnSegment(result))
            {
                return GetLoadAtPoint(result);
            }

            return new Point2D(GetStartPoint(), result).GetLength() <
                   new Point2D(GetEndPoint(), result).GetLength()
                ? GetStartValue()
                : GetEndValue();
        }

        public double GetResultantBetweenPoints(Point2D point1, Point2D point2, int decimalTolerance)
        {
            if (!this.IsOnSegment(point1, decimalTolerance) || !this.IsOnSegment(point2, decimalTolerance))
            {
                return 0;
            }

            return (GetLoadAtPoint(point1, decimalTolerance) + GetLoadAtPoint(point2, decimalTolerance)) / 2 *
                   new Point2D(point1, point2).GetLength();
        }

        public Point2D GetResultantLocation()
        {
            // Translated from https://calcresource.com/statics-trapezoidal-load.html
            var slope = GetDirection();
            var length = this.GetLength();

            var totalForce = GetAverage() * length;
           
            // This is the first moment about the start point. With start 2, end 4 and length 3, it
            // is 9 + 6 = 15; divided by the force 9, the resultant lies 1.667 from the start.
            var resultantDistance = startValue * length * length/2 + (endValue-startValue)* length * length/3;

            //Size is m^2, so we wanna devide by N to get a scalar to scale the vector to
            return location.GetStartPoint().DeepCopy().Add(slope.Scale(resultantDistance/totalForce));
        }

        public double GetLoadAtPoint(Point2D point, int decimalTolerance)
        {
            if (!this.IsOnSegment(point, decimalTolerance))
            {
                return 0;
            }

            // Distance from the start is unsigned, so this works only because IsOnSegment already
            // rejected outside points. With values 2 and 4 over length 4, a point 1 from the start
            // gives 2.5.
            var slope = (endValue - startValue) / location.GetLength();
            return startValue + slope * new Point2D(location.GetStartPoint(), point).GetLength();
        }
        #endregion

        #region ILineSegment2DLoad

        public bool AnyLoad()
        {
            return AnyLoad(decimalSettings.Values());
        }

        /// <summary>
        /// Check if there exists a load with a magnitude greater or equal to the given decimal place accuracy.
        /// </summary>
        /// <returns></returns>
        public bool AnyLoad(int decimals)
        {
            // This is true when either end reaches 10^-decimals. With 2 decimals, values 0.005 and
            // 0 give false.
            return !(Math.Abs(startValue) < Math.Pow(10, -decimals)) ||
                   !(Math.Abs(endValue) < Math.Pow(10, -decimals));
        }

        #endregion

        public bool Equals(LoadSegment2D other)
        {
            if (other == null)
            {
                return false;
            }

            // The strict comparison lets a difference of exactly 10^-decimals still count as
            // equal.
            if (Math.Abs(startValue - other.startValue) > Math.Pow(10, -decimalSettings.Values()))
            {
                return false;
            }

            if (Math.Abs(endValue - other.endValue) > Math.Pow(10, -decimalSettings.Values()))
            {
                return false;
            }

            if (!GetStartPoint().Equals(other.GetStartPoint(),decimalSettings.Values()))
            {
                return false;
            }

            if (!GetEndPoint().Equals(other.GetEndPoint(),decimalSettings.Values()))
            {
                return false;
            }

            return true;
        }

        public LoadSegment2D DeepCopy()
        {
            // The copy gets its own Location2D, so moving its points leaves this segment as it is.
            return new LoadSegment2D(decimalSettings, startValue, endValue, location.DeepCopy());
        }

        public LoadSegment2D ShallowCopy()
        {
            // The clone keeps the same Location2D instance as this segment.
            return (LoadSegment2D)MemberwiseClone();
        }

        public Point2D GetDirection()
        {
            return location.GetDirection();
        }

        public Common.Geometry.Line2D GetLine()
        {
            return location.GetLine();
        }

        public LineSegment2D GetLineSegment()
        {
            return location.GetLineSegment();
        }

        /// <summary>
        /// Maximum and minimum compare signed values, while GetAbsoluteMaximum compares magnitudes.
        /// </summary>
        public double GetMaximum()
        {
            return Math.Max(startValue, endValue);
        }

        public double GetMinimum()
        {
            return Math.Min(startValue, endValue);
        }
        public double GetAbsoluteMaximum()
        {
            return Math.Max(Math.Abs(startValue), Math.Abs(endValue));
        }
    }
}
