using Common.ExtensionMethods;
using Common.Geometry;
using Common.Interfaces;
using Common.Services;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.Services.Loads;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.Loads.PointLoad
{
    using Common.Geometry.Common;
    using System.Globalization;

    public class PointLoad : PointLoadDto, IPointLoad, IDto<PointLoadDto>
    {
        public PointLoad()
        {
        }

        /// <summary>
        /// Placement and Direction are assigned by reference, so the load shares those points with
        /// the DTO.
        /// </summary>
        public PointLoad(PointLoadDto dto)
        {
            Guid = dto.Guid;
            LoadCaseGuid = dto.LoadCaseGuid;
            AssignedToElementGuid = dto.AssignedToElementGuid;
            LoadType = dto.LoadType;
            Value = dto.Value;
            Placement = dto.Placement;
            Direction = dto.Direction;
        }

        public bool IsInAnyLoadCase(IEnumerable<Guid> loadCaseGuids)
        {
            return loadCaseGuids.Contains(LoadCaseGuid);
        }

        /// <summary>
        /// Rotates the load direction by the given quaternion and scales by its value.
        /// </summary>
        /// <param name="quaternion">Rotation transform to apply.</param>
        /// <param name="loadDecimals">Precision for result (default is 3 decimals).</param>
        /// <returns>Transformed 2D load vector.</returns>
        public Point2D GetRotatedLoad2D(Quaternion quaternion, int loadDecimals = 3)
        {
            return Direction.DeepCopy().TransformToPoint2D(quaternion).Scale(Value).Round(loadDecimals);
        }

        /// <summary>
        /// Calculates the angle between the rotated 2D load and the +X axis, in radians.
        /// </summary>
        /// <param name="plane">Rotation transform to align load direction.</param>
        /// <returns>Angle in radians between load vector and X-axis.</returns>
        public double Get2DRotationAngle(Quaternion plane)
        {
            // Rounds to 6 decimals rather than the default 3, keeping small components so the
            // angle stays accurate.
            Point2D rotatedLoad = GetRotatedLoad2D(plane, 6);
            // Both components are negated, so the angle is measured for the reversed vector.
            // Example: a load along +X gives Atan2(-0, -1) = π.
            return Math.Atan2(-rotatedLoad.Y, -rotatedLoad.X);
        }

        /// <summary>
        /// Computes the Z-component of the moment (torque) caused by the load being rotated around a point.
        /// </summary>
        /// <param name="quaternion">Rotation applied to the torque axis.</param>
        /// <returns>Torque about the Z-axis after rotation.</returns>
        public double GetRotatedMomentLoad(Quaternion quaternion)
        {
            // Turns the direction by the inverse rotation, on copies, so the quaternion and the
            // direction are left unchanged.
            Quaternion inverse = quaternion.DeepCopy().Inverse();
            Point3D rotatedMoment = Direction.DeepCopy().TransformPoint(inverse);

            return Value * rotatedMoment.Z;
        }

        /// <summary>
        /// Calculates the resultant vector from the load’s value and direction.
        /// </summary>
        /// <returns>Scaled 3D vector representing the load force.</returns>
        public Point3D GetResultantVector()
        {
            return Direction.DeepCopy().Scale(Value);
        }

        /// <summary>
        /// Sets the load's direction and value from the magnitude and vector of a force withing the 3D space.
        /// </summary>
        /// <param name="force">3D force containing the direction and magnitude.</param>
        /// <returns></returns>
        public IPointLoad SetForce(Point3D force)
        {
            // A zero force gives Value 0; the direction then comes from turning a zero vector into
            // a unit vector.
            Value = force.GetLength();
            Direction = force.DeepCopy().ConvertToUnitVector();

            return this;
        }

        public IPointLoad DeepCopy()
        {
            return new PointLoad
            {
                Guid = Guid,
                LoadCaseGuid = LoadCaseGuid,
                AssignedToElementGuid = AssignedToElementGuid,
                LoadType = LoadType,
                Value = Value,
                Placement = Placement.DeepCopy(),
                Direction = Direction.DeepCopy(),
            };
        }

        /// <summary>
        /// The copy shares Placement and Direction, so Rotate on either load moves both.
        /// </summary>
        public IPointLoad ShallowCopy()
        {
            return (IPointLoad)MemberwiseClone();
        }

        /// <summary>
        /// Returns this instance rather than a new DTO, so later changes to the load show through
        /// the result.
        /// </summary>
        public PointLoadDto ConvertToDto()
        {
            return this;
        }

        public string GetStringTable(IEnumerable<IPointLoad> elements)
        {
            TableStringBuilder<IPointLoad> tableStringBuilder = new();

            tableStringBuilder.AddColumn("Guid", pointLoad => pointLoad.Guid.ToString());
            tableStringBuilder.AddColumn("Assigned to", pointLoad => pointLoad.AssignedToElementGuid.ToString());
            tableStringBuilder.AddColumn("Placement", pointLoad => pointLoad.Placement.GetStringMessage());
            tableStringBuilder.AddColumn("Type", pointLoad => pointLoad.LoadType.ToString());
            tableStringBuilder.AddColumn("value", pointLoad => pointLoad.Value.ToString(CultureInfo.CurrentCulture));
            tableStringBuilder.AddColumn("Direction", pointLoad => pointLoad.Direction.GetStringMessage());

            return tableStringBuilder.CreateString(elements.ToList());
        }

        public bool IsOnPlane(Plane plane)
        {
            return IsOnPlane(plane, 6);
        }

        /// <summary>
        /// Returns false when plane is null instead of throwing.
        /// </summary>
        public bool IsOnPlane(Plane plane, int decimalTolerance)
        {
            return plane is not null && plane.IsPointOnPlane(Placement, decimalTolerance);
        }

        /// <summary>
        /// Gives a zero-size box at the placement point.
        /// </summary>
        public BoundingBox3D GetBoundingBox3D()
        {
            return new BoundingBox3D(Placement, Placement);
        }

        public bool IsIntersecting(BoundingBox3D box)
        {
            return IsIntersecting(box, 6);
        }

        /// <summary>
        /// A point load has no size, so intersecting the box and lying inside it use the same test.
        /// </summary>
        public bool IsIntersecting(BoundingBox3D box, int decimalTolerance)
        {
            return box.IsPointInside(Placement, decimalTolerance);
        }

        public bool IsInsideBox(BoundingBox3D box)
        {
            return IsInsideBox(box, 6);
        }

        public bool IsInsideBox(BoundingBox3D box, int decimalTolerance)
        {
            return box.IsPointInside(Placement, decimalTolerance);
        }

        /// <summary>
        /// A moment load is returned as its vector unchanged. A force load gives r × F, where r
        /// runs from momentAround to Placement. Example: r = (1, 0, 0), F = (0, 10, 0) gives (0, 0,
        /// 10).
        /// </summary>
        public Point3D GetMomentAroundPoint(Point3D momentAround)
        {
            return LoadType == LoadType.Moment
                ? Direction.DeepCopy().Scale(Value)
                : new Point3D(momentAround, Placement).CrossProduct(Direction.DeepCopy().Scale(Value));
        }

        /// <summary>
        /// Rotates Placement and Direction in place, about the global origin.
        /// </summary>
        public IPointLoad Rotate(Quaternion quaternion)
        {
            Placement.Rotate(quaternion);
            Direction.Rotate(quaternion);

            return this;
        }

        /// <summary>
        /// Determines whether the current load is equal to another load by comparing Guids and key loading properties.
        /// </summary>
        /// <param name="other">Other load to compare with.</param>
        /// <returns>True if loads have the same Guid, value, direction, assignment, and case; otherwise, false.</returns> 
        public bool Equals(IPointLoad? other)
        {
            if (other is null)
            {
                return false;
            }

            if (Guid != other.Guid)
            {
                return false;
            }

            if (LoadCaseGuid != other.LoadCaseGuid)
            {
                return false;
            }

            if (AssignedToElementGuid != other.AssignedToElementGuid)
            {
                return false;
            }

            if (LoadType != other.LoadType)
            {
                return false;
            }

            // Values within 1e-6 of each other count as equal, whereas Placement and Direction use
            // their own Equals.
            if (Math.Abs(Value - other.Value) > Math.Pow(10, -6))
            {
                return false;
            }

            if (Placement.Equals(other.Placement) == false)
            {
                return false;
            }

            return Direction.Equals(other.Direction);
        }
    }
}
