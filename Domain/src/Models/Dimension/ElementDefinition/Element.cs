/*
 * Places a structural element in space by a 3D placement point and an orientation quaternion. It
 * maps points, boxes and line segments between the element's local 2D plane and global 3D
 * coordinates. Most transforms pass Quaternion and Placement together to Common.Geometry helpers,
 * so both must be set before any transform is used. Rotate changes the element in place, and
 * ConvertToDto hands back the element itself rather than a separate record.
 */
using Common.Expressions;
using Common.Geometry;
using Common.Math;
using Domain.DataTransferObject.ElementDefinition;
using System;

namespace Domain.Models.Dimension.ElementDefinition
{
    public class Element : ElementDto, IElement, IDto<ElementDto>
    {
        public Element()
        {
            // New elements default to printed; the DTO constructor takes the flag from the DTO
            // instead.
            IsElementPrinted = true;
        }

        public Element(ElementDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            MarkGuid = dto.MarkGuid;
            Storey = dto.Storey;
            IsStabilizingElement = dto.IsStabilizingElement;
            IsElementPrinted = dto.IsElementPrinted;
            Placement = dto.Placement;
            Quaternion = dto.Quaternion;
        }

        public Point3D GetShellCorner(Point3D offsetToShellCorner)
        {
            // Works on a copy of Placement, so Add acts on the copy and not on the element's own
            // point; Quaternion first turns the offset into global directions.
            return Placement.DeepCopy().Add(offsetToShellCorner.TransformPoint(Quaternion));
        }

        public Point2D GetPlacement2D()
        {
            return Placement.TransformToPoint2D(Quaternion);
        }

        public Point2D TransformToOtherLocal2DSystem(Point2D point, IElement element)
        {
            // Goes through global coordinates: out of this element's frame, then into the other
            // element's frame.
            return point.TransformLocalToGlobal(Quaternion, Placement).TransformGlobalToLocal(element.Quaternion, element.Placement);
        }

        public Point3D Get3DLocation(Point2D point)
        {
            return point.TransformLocalToGlobal(Quaternion, Placement);
        }

        public BoundingBox3D Get3DLocation(BoundingBox2D box)
        {
            return box.TransformLocalToGlobal(Quaternion, Placement);
        }

        public LineSegment3D Get3DLocation(LineSegment2D lineSegment)
        {
            return lineSegment.TransformLocalToGlobal(Quaternion, Placement);
        }

        public Point2D Get2DLocation(Point3D point)
        {
            return point.TransformGlobalToLocal(Quaternion, Placement);
        }

        public Plane GetPlane()
        {
            return Plane.NewPlane().PointOnPlane(Placement).ForwardVectorAsNormalVector(Quaternion);
        }

        public IElement DeepCopy()
        {
            return new Element
            {
                Guid = Guid,
                Name = Name,
                MarkGuid = MarkGuid,
                Storey = Storey,
                IsElementPrinted = IsElementPrinted,
                IsStabilizingElement = IsStabilizingElement,
                Placement = Placement.DeepCopy(),
                Quaternion = Quaternion.DeepCopy()
            };
        }

        public IElement ShallowCopy()
        {
            // Copies the fields as they are, so any object they refer to is shared with the
            // original; DeepCopy instead copies Placement and Quaternion.
            return (IElement)MemberwiseClone();
        }

        public ElementDto ConvertToDto()
        {
            return this;
        }

        public IElement Rotate(Quaternion quaternion)
        {
            Placement.Rotate(quaternion);
            // The left and up vectors are rotated, then a 3x3 matrix turns them back into a
            // quaternion, so Quaternion ends up describing the rotated orientation.
            var leftVector = Quaternion.GetLeftVector().Rotate(quaternion);
            var upVector = Quaternion.GetUpVector().Rotate(quaternion);
            
            Quaternion = new Matrix3X3(leftVector, upVector).ConvertTransformationMatrixToQuaternion();
            return this;
        }
    }
}
