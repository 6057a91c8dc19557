/*
 * Models a 2D line load that acts along its own line, built either by projecting a 3D line load
 * through a quaternion or from two points and two values. The position lives in a Location2D, and
 * the magnitude lives in a LoadSegment2D that holds that same Location2D instance. Almost every
 * query is passed on to one of the two. Both constructors settle the point order the same way.
 * When the start lies right of the end, or below it on a vertical line, the values are negated and
 * Location2D.FixPointOrder then swaps the shared points.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Settings;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs;
using Common.ViewModels.Dialogs.MessageBox;

namespace Domain.Rotation2D.Loads.Line
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class LoadParallelToLine2D : ILineSegment2DLoad2D
    {
        /// <summary>
        /// DeepCopy builds a new object, so it gets a fresh Guid here. ShallowCopy keeps the
        /// existing one, and Equals ignores it.
        /// </summary>
        public Guid Guid { get; } = Guid.NewGuid();
        private readonly IDecimalSettings decimalSettings;
        private readonly Guid assignedToElementGuid;
        /// <summary>
        /// Only Rotate and DeepCopy assign this; the point-and-value constructor leaves it at its
        /// default false.
        /// </summary>
        private bool isValid;

        /// <summary>
        /// Used only by DeepCopy; it reuses the given location and segment, and DeepCopy sets
        /// isValid.
        /// </summary>
        private LoadParallelToLine2D(IDecimalSettings decimalSettings, [NotNull] Location2D location,

            [NotNull] LoadSegment2D loadSegment, Guid assignedToElementGuid)
        {
            Location = location;
            LoadSegment = loadSegment;
            this.decimalSettings = decimalSettings;
            this.assignedToElementGuid = assignedToElementGuid;
        }

        public LoadParallelToLine2D(IDecimalSettings decimalSettings, [NotNull] ILineLoad3D lineLoad3D,

            Quaternion quaternion)
        {
            this.decimalSettings = decimalSettings;
            Rotate(lineLoad3D, quaternion);

            // When Rotate rejects the input, Location and LoadSegment may still be null and
            // assignedToElementGuid stays unset, so FixPointOrder must not be reached.
            if (!isValid)
            {
                return;
            }

            // This runs after LoadSegment was built on the same Location2D, so the swap also moves
            // the segment's points. Rotate has already adjusted the values, which keeps the load
            // pointing the same physical way.
            Location.FixPointOrder();
            assignedToElementGuid = lineLoad3D.AssignedToElementGuid;
        }

        public LoadParallelToLine2D(IDecimalSettings decimalSettings,

            [NotNull] Point2D startPoint, [NotNull] Point2D endPoint, double startValue, double endValue, Guid assignedToElementGuid)
        {
            this.decimalSettings = decimalSettings;
            this.assignedToElementGuid = assignedToElementGuid;

            // The two values collapse to their mean, so this load is always constant; for example,
            // 2 and 4 give 3.
            var newLoad = (startValue + endValue) / 2;

            Location = new Location2D(startPoint, endPoint);

            if (Location.IsPointOrderWrong())
            {
                newLoad *= -1;
            }

            LoadSegment = new LoadSegment2D(decimalSettings, newLoad, newLoad, Location);
            Location.FixPointOrder();
        }

        public Location2D Location { get; private set; }

        public LoadSegment2D LoadSegment { get; private set; }

        public bool IsValid()
        {
            return isValid;
        }

        #region Load

        public bool AnyLoad()
        {
            return LoadSegment.AnyLoad();
        }

        public bool AnyLoad(int decimals)
        {
            return LoadSegment.AnyLoad(decimals);
        }

        public double GetAverage()
        {
            return LoadSegment.GetAverage();
        }

        public double GetAverageAbsolute()
        {
            return LoadSegment.GetAverageAbsolute();
        }

        public double GetStartValue()
        {
            return LoadSegment.GetStartValue();
        }

        public double GetEndValue()
        {
            return LoadSegment.GetEndValue();
        }

        #endregion

        #region LineSegment

        public Point2D GetStartPoint()
        {
            return Location.GetStartPoint();
        }

        public Point2D GetEndPoint()
        {
            return Location.GetEndPoint();
        }

        #endregion

        #region IForce

        public bool IsForceConstant()
        {
            return LoadSegment.IsForceConstant();
        }

        public bool IsForceConstant(int decimals)
        {
            return LoadSegment.IsForceConstant(decimals);
        }

        /// <summary>
        /// Returns the resultant of the load with direction MegaNewton-(meter)^2 
        /// </summary>
        /// <returns></returns>
        public double GetResultant()
        {
            return LoadSegment.GetResultant();
        }

        public double GetResultantAbsolute()
        {
            return LoadSegment.GetResultantAbsolute();
        }

        #endregion

        #region ILineLoad

        /// <summary>
        /// Returns the load in point with a decimal tolerance of 2
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public double GetLoadAtPoint(Point2D point)
        {
            // The tolerance is fixed at 2 decimals here and does not come from decimalSettings.
            return GetLoadAtPoint(point, 2);
        }

        public double GetLoadAtPoint(Point2D point, int decimalTolerance)
        {
            return LoadSegment.GetLoadAtPoint(point, decimalTolerance);
        }

        public double GetLoadClosestToPoint(Point2D point)
        {
            // The point is projected onto the infinite line through the segment, so the result can
            // lie beyond either end.
            var result = this.GetLine().NearestPointOnLine(point);

            if (this.IsOnSegment(result))
            {
                return GetLoadAtPoint(result);
            }

            // Off the segment, the value of the nearer end is returned; at equal distance the end
            // value wins.
            return new Point2D(GetStartPoint(), result).GetLength() <
                   new Point2D(GetEndPoint(), result).GetLength()
                ? GetStartValue()
                : GetEndValue();
        }

        public Point2D GetDirection()
        {
            // After FixPointOrder this unit vector points toward +x, or toward +y when the segment
            // is vertical.
            return new Point2D(GetStartPoint(), GetEndPoint()).ConvertToUnitVector();
        }

        public double GetResultantBetweenPoints(Point2D point1, Point2D point2, int decimalTolerance)
        {
            // Both points must lie on the segment within the tolerance, otherwise the result is 0.
            if (!this.IsOnSegment(point1, decimalTolerance) || !this.IsOnSegment(point2, decimalTolerance))
            {
                return 0;
            }

            // This is the trapezoid area; loads 2 and 4 at points 3 apart give (2+4)/2*3 = 9.
            return (GetLoadAtPoint(point1, decimalTolerance) + GetLoadAtPoint(point2, decimalTolerance)) / 2 *
                   new Point2D(point1, point2).GetLength();
        }

        public Point2D GetResultantLocation()
        {
            return LoadSegment.GetResultantLocation();
        }

        #endregion

        public Common.Geometry.Line2D GetLine()
        {
            return Location.GetLine();
        }

        public LineSegment2D GetLineSegment()
        {
            return Location.GetLineSegment();
        }

        public LoadParallelToLine2D DeepCopy()
        {
            var copy = new LoadParallelToLine2D(decimalSettings, Location, LoadSegment,assignedToElementGuid);
            copy.isValid = isValid;
            return copy;
        }

        public LoadParallelToLine2D ShallowCopy()
        {
            // MemberwiseClone keeps the same Location, LoadSegment and Guid, so changing the
            // points of one object changes the other too.
            return (LoadParallelToLine2D)MemberwiseClone();
        }

        public BoundingBox2D GetBoundingBox2D()
        {
            return Location.GetBoundingBox2D();
        }

        /// <summary>
        /// Location is compared to 2 decimals, LoadSegment to decimalSettings precision, and the
        /// element Guid exactly.
        /// </summary>
        public bool Equals(LoadParallelToLine2D other)
        {
            if (other == null)
            {
                return false;
            }

            if (!Location.Equals(other.Location))
            {
                return false;
            }

            if (!LoadSegment.Equals(other.LoadSegment))
            {
                return false;
            }

            if (assignedToElementGuid != other.assignedToElementGuid)
            {
                return false;
            }

            return true;
        }

        #region Private

        private void Rotate(
            ILineLoad3D lineLoad3D,
            Quaternion quaternion)
        {
            // The load starts out valid; null input, a direction equal to the forward vector, or
            // an unknown load type clears the flag.
            isValid = true;
            //Check if the line belongs to the 2d element otherwise mark the load as invalid
            if (lineLoad3D == null ||
                quaternion.GetForwardVector().Equals(lineLoad3D.Direction))
            {
                isValid = false;
                return;
            }

            // Only the first and last transformed points are used, each rounded to 5 decimals
            // before the order test sees them.
            var points = lineLoad3D.TransformPointsTo2D(quaternion);

            Location = new Location2D(points.First().Round(5), points.Last().Round(5));

            switch (lineLoad3D.LoadType)
            {
                case LoadType.Force:
                    //1 point of the line segment lies to the right of the arrow, this load will be a negative load
                    var load = ConvertToConstantValue(lineLoad3D.Force2DOnPlaneShear(quaternion.GetForwardVector()));

                    // This is the same sign rule as in the point-and-value constructor; the
                    // constructor's FixPointOrder call swaps the points later.
                    if (Location.IsPointOrderWrong())
                    {
                        load *= -1;
                    }

                    LoadSegment = new LoadSegment2D(decimalSettings, load, load, Location);
                    break;
                case LoadType.Moment:
                    var moment = lineLoad3D.Force2DOnPlaneShear(quaternion.GetForwardVector());

                    // A reversed line takes the values swapped and negated. For example, [1,3]
                    // gives start -3 and end -1, so after the swap each physical end keeps its
                    // magnitude with the opposite sign.
                    LoadSegment = Location.IsPointOrderWrong()
                        ? new LoadSegment2D(decimalSettings, -moment[1], -moment[0], Location)
                        : new LoadSegment2D(decimalSettings, moment[0], moment[1], Location);
                    break;
                default:
                    // For any other load type, a message box is shown through IoC.UI, an error is
                    // logged with the load's Guid, and the load is marked invalid; LoadSegment
                    // stays unset.
                    var messageBox = new MessageBoxDialogViewModel
                    {
                        Title = "Load type is not valid",
                        CancelText = "OK",
                    };
                    messageBox.MessageStringBuilder.Append("Unknown type of load.");
                    IoC.UI.ShowMessageThreadSafe(messageBox);

                    IoC.Logger.Error($"Unknown type of Load for line load with the Guid {lineLoad3D.Guid}");
                    isValid = false;
                    break;
            }
        }

        private static double ConvertToConstantValue(IEnumerable<double> values)
        {
            // This is the mean only when there are exactly two values; {2,4} gives 3.
            return values.Sum() / 2;
        }

        #endregion
    }
}
