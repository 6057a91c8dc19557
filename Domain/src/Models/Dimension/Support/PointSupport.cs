/*
 * A support at one Position whose quaternion Rotation supplies its left, up and forward vectors as
 * local X, Y and Z. Rotate changes the position and rebuilds the orientation in place, DeepCopy
 * duplicates the point and rotation, and ConvertToDto returns the object itself.
 */
using Common.Geometry;
using Common.Math;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Support;

namespace Domain.Models.Dimension.Support
{
    public class PointSupport : PointSupportDto, IPointSupport, IDto<PointSupportDto>
    {
        public PointSupport()
        {
        }

        public PointSupport(PointSupportDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            // Position and Rotation are taken by reference from the DTO.
            Position = dto.Position;
            Rotation = dto.Rotation;
            EdgeType = dto.EdgeType;
        }

        public BoundingBox3D GetBoundingBox3D()
        {
            return new BoundingBox3D(Position);
        }

        public IPointSupport DeepCopy()
        {
            // Keeps the same Guid, so the copy and the original share one identity.
            IPointSupport iPointSupport = new PointSupport
            {
                Name = Name,
                Guid = Guid,
                Rotation = Rotation.DeepCopy(),
                EdgeType = EdgeType,
                Position = Position.DeepCopy()
            };
            return iPointSupport;
        }

        public IPointSupport ShallowCopy()
        {
            // The Position and Rotation objects stay shared with the original.
            return (IPointSupport)MemberwiseClone();
        }

        public IPointSupport Rotate(Quaternion quaternion)
        {
            // The orientation is rebuilt from the rotated local X and Y vectors alone.
            Position.Rotate(quaternion);
            Point3D point3D1 = Rotation.GetLeftVector().Rotate(quaternion);
            Point3D point3D2 = Rotation.GetUpVector().Rotate(quaternion);
            Matrix3X3 matrix3X3 = new Matrix3X3(point3D1, point3D2);
            Rotation = matrix3X3.ConvertTransformationMatrixToQuaternion();
            return this;
        }

        public Point3D GetXDirection()
        {
            return Rotation.GetLeftVector();
        }

        public Point3D GetYDirection()
        {
            return Rotation.GetUpVector();
        }

        public Point3D GetZDirection()
        {
            return Rotation.GetForwardVector();
        }

        public PointSupportDto ConvertToDto()
        {
            return this;
        }
    }
}
