/*
 * Projects a 3D line load into a 2D view given by a quaternion, or builds one directly from 2D
 * points, and exposes it as a segment whose load runs from a start value to an end value. Geometry
 * lives in Location and magnitudes in LoadSegment, and most queries delegate to one of them. When
 * the points are in the wrong order, both public constructors swap and negate the values, then let
 * Location reorder its points. A failed projection is reported by IsValid and may leave Location
 * or LoadSegment unset.
 */
using Domain.Interfaces;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Settings;

using System;

using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;

using Domain.DataTransferObject.Enums;

namespace Domain.Rotation2D.Loads.Line
{
    public class NormalLineLoad2D : ILineSegment2DLoad2D
    {
        public NormalLineLoad2D(IDecimalSettings decimalSettings, ILineLoad3D lineLoad3D, Quaternion quaternion)
        {
            this.decimalSettings = decimalSettings;

            Rotate(lineLoad3D, quaternion);

            // Stops before FixPointOrder and the element Guid when Rotate rejects the input, which
            // also avoids touching a null lineLoad3D; assignedToElementGuid then stays Guid.Empty.
            if (!isValid) return;

            Location.FixPointOrder();

            assignedToElementGuid = lineLoad3D.AssignedToElementGuid;
        }

        public NormalLineLoad2D(IDecimalSettings decimalSettings, Point2D startPoint, Point2D endPoint, double startValue, double endValue, Guid assignedToElementGuid)
        {
            this.decimalSettings = decimalSettings;

            this.assignedToElementGuid = assignedToElementGuid;

            Location = new Location2D(startPoint, endPoint);

            // Reversed points swap and negate the values so they follow the points once
            // FixPointOrder reorders them: start 2 and end 5 on a reversed segment become -5 and
            // -2.
            LoadSegment = Location.IsPointOrderWrong()
                ? new LoadSegment2D(decimalSettings, -endValue, -startValue, Location)
                : new LoadSegment2D(decimalSettings, startValue, endValue, Location);

            Location.FixPointOrder();
        }

        /// <summary>
        /// Used only by DeepCopy; it does not set isValid, so DeepCopy copies that flag itself.
        /// </summary>
        private NormalLineLoad2D(IDecimalSettings decimalSettings, Location2D location, LoadSegment2D loadSegment, Guid assignedToElementGuid)
        {
            Location = location;
            LoadSegment = loadSegment;

            this.decimalSettings = decimalSettings;

            this.assignedToElementGuid = assignedToElementGuid;
        }

        #region Public Properties

        /// <summary>
        /// Created per instance, so DeepCopy gets a new Guid while ShallowCopy keeps the original.
        /// </summary>
        public Guid Guid { get; } = Guid.NewGuid();

        public Location2D Location { get; private set; }

        public LoadSegment2D LoadSegment { get; private set; }

        #endregion

        #region Public Methods

        public bool IsValid() => isValid;

        public bool AnyLoad() => LoadSegment.AnyLoad();

        public bool AnyLoad(int decimals) => LoadSegment.AnyLoad(decimals);

        public double GetAverage() => LoadSegment.GetAverage();

        public double GetAverageAbsolute() => LoadSegment.GetAverageAbsolute();

        public double GetStartValue() => LoadSegment.GetStartValue();

        public double GetEndValue() => LoadSegment.GetEndValue();

        public Point2D GetStartPoint() => Location.GetStartPoint();

        public Point2D GetEndPoint() => Location.GetEndPoint();

        public bool IsForceConstant() => LoadSegment.IsForceConstant();

        public bool IsForceConstant(int decimals) => LoadSegment.IsForceConstant(decimals);

        public double GetResultant() => LoadSegment.GetResultant();

        public double GetResultantAbsolute() => LoadSegment.GetResultantAbsolute();

        public double GetLoadAtPoint(Point2D point) => GetLoadAtPoint(point, 2);

        public double GetLoadAtPoint(Point2D point, int decimalTolerance) => LoadSegment.GetLoadAtPoint(point, decimalTolerance);

        /// <summary>
        /// Projects the point onto the infinite line; inside the segment the load at the projection
        /// is returned, otherwise the value at the nearer endpoint, with a tie going to the end
        /// value.
        /// </summary>
        public double GetLoadClosestToPoint(Point2D point)
        {
            var nearestPointOnLine = GetLine().NearestPointOnLine(point);

            if (this.IsOnSegment(nearestPointOnLine))
            {
                return GetLoadAtPoint(nearestPointOnLine);
            }

            var distanceToStart = new Point2D(GetStartPoint(), nearestPointOnLine).GetLength();
            var distanceToEnd = new Point2D(GetEndPoint(), nearestPointOnLine).GetLength();

            return distanceToStart < distanceToEnd ? GetStartValue() : GetEndValue();
        }

        /// <summary>
        /// Returns 0 if either point is off the segment at the given tolerance; otherwise applies
        /// the trapezoid rule, e.g. loads 2 and 4 at points 3 apart give (2 + 4) / 2 * 3 = 9,
        /// whatever the point order.
        /// </summary>
        public double GetResultantBetweenPoints(Point2D point1, Point2D point2, int decimalTolerance)
        {
            if (!this.IsOnSegment(point1, decimalTolerance) || !this.IsOnSegment(point2, decimalTolerance))
                return 0;

            var value1 = GetLoadAtPoint(point1, decimalTolerance);
            var value2 = GetLoadAtPoint(point2, decimalTolerance);
            var length = new Point2D(point1, point2).GetLength();

            return (value1 + value2) / 2 * length;
        }

        public Point2D GetResultantLocation() => LoadSegment.GetResultantLocation();

        public Point2D GetDirection() => new Point2D(GetStartPoint(), GetEndPoint()).ConvertToUnitVector();

        public BoundingBox2D GetBoundingBox2D() => Location.GetBoundingBox2D();

        public NormalLineLoad2D DeepCopy()
        {
            var copy = new NormalLineLoad2D(decimalSettings, Location, LoadSegment, assignedToElementGuid);
            copy.isValid = isValid;
            return copy;
        }

        public NormalLineLoad2D ShallowCopy() => (NormalLineLoad2D)MemberwiseClone();

        /// <summary>
        /// Compares geometry, load values and element Guid; the instance Guid and isValid play no
        /// part.
        /// </summary>
        public bool Equals(NormalLineLoad2D other)
        {
            if (other == null)
                return false;

            return Location.Equals(other.Location)
                && LoadSegment.Equals(other.LoadSegment)
                && assignedToElementGuid == other.assignedToElementGuid;
        }

        public Line2D GetLine() => Location.GetLine();

        public LineSegment2D GetLineSegment() => Location.GetLineSegment();

        #endregion

        #region Private Methods

        #region Rotate methods

        /// <summary>
        /// Sets isValid true up front; only the Force branch returns with it still true, while null
        /// input, a Direction equal to the forward vector, moment loads and unknown types end
        /// false.
        /// </summary>
        private void Rotate(ILineLoad3D lineLoad3D, Quaternion quaternion)
        {
            isValid = true;

            if (lineLoad3D == null || quaternion.GetForwardVector().Equals(lineLoad3D.Direction))
            {
                isValid = false;
                return;
            }

            var points = lineLoad3D.TransformPointsTo2D(quaternion);

            Location = new Location2D(points[0].Round(5), points[1].Round(5));

            var messageBoxDialogViewModel = new MessageBoxDialogViewModel
            {
                Title = "Not supported yet", CancelText = "OK"
            };

            string message;
            switch (lineLoad3D.LoadType)
            {
                case LoadType.Force:
                    // Yields start and end magnitudes at indexes 0 and 1, which get the same
                    // swap-and-negate rule as the point-based constructor.
                    var loadRotated = lineLoad3D.Force2DOnPlaneNormalToLine(quaternion.GetForwardVector());

                    LoadSegment = Location.IsPointOrderWrong()
                        ? new LoadSegment2D(decimalSettings, -loadRotated[1], -loadRotated[0], Location)
                        : new LoadSegment2D(decimalSettings, loadRotated[0], loadRotated[1], Location);

                    return;
                case LoadType.Moment:
                    message = "Moment line loads is not yet supported";
                    messageBoxDialogViewModel.MessageStringBuilder.Append(message);
                    // Location is already set here but LoadSegment is not; the flag is cleared
                    // after the switch.
                    IoC.UI.ShowMessageThreadSafe(messageBoxDialogViewModel);

                    IoC.Logger.Error(message);

                    break;
                default:
                    message = "Unknown type of load.";
                    var messageBoxDialogViewModel2 = new MessageBoxDialogViewModel() { Title = "Load type isValid", CancelText = "OK" };
                    messageBoxDialogViewModel2.MessageStringBuilder.Append(message);
                    IoC.UI.ShowMessageThreadSafe(messageBoxDialogViewModel2);

                    IoC.Logger.Error($"Unknown type of Load for line load with the Guid {lineLoad3D.Guid}");
                    break;
            }
            isValid = false;
        }

        #endregion

        #endregion

        #region Private readonly fields

        private readonly IDecimalSettings decimalSettings;

        private readonly Guid assignedToElementGuid;

        #endregion

        #region Private fields

        /// <summary>
        /// Defaults to false; only Rotate and DeepCopy change it.
        /// </summary>
        private bool isValid;

        #endregion
    }
}
