/*
 * Cover mark holding a geometry: it builds that geometry from a data-transfer object, finds the
 * highest global point it reaches on a given element, and copies or converts itself back.
 */
using Common.Geometry;
using Domain.Models.Dimension.ElementDefinition;
using System;
using System.Linq;

namespace Domain.Models.Dimension.Mark.Covers
{
    using DataTransferObject.Mark.Covers;
    using GeometryParts;

    /// <summary>
    /// Represents a cover mark with geometry and provides methods for geometry calculations
    /// </summary>
    public class CoverMark : ElementMark, ICoverMark, IDto<CoverMarkDto>
    {
        public IGeometry Geometry { get; set; } = new GeometryParts.Geometry();

        public CoverMark()
        {
        }

        public CoverMark(CoverMarkDto dto)
        {
            Guid = dto.Guid;
            Type = dto.Type;
            Name = dto.Name;
            Geometry = new GeometryParts.Geometry(dto.Geometry);
        }

        public Point2D GetContourMaximumSizesXY(IContour contour)
        {
            return contour.GetMaximumSizesXY();
        }

        public override double MaximumElevationHeight(IElement element)
        {
            // Takes the maximum point of the outer geometry's 2D bounding box mapped through the
            // element's rotation and placement, and never reports less than the element's own Z;
            // e.g. a point at Z -2 with the element at Z 1 gives 1.
            Point3D min3D = Geometry.OuterGeometry.GetBoundingBox2D().TransformLocalToGlobal(element.Quaternion, element.Placement).MaximumPoint;
            double max = Math.Max(min3D.Z, element.Placement.Z);

            return max;
        }

        public override T DeepCopy<T>()
        {
            // Yields null when T cannot hold a CoverMark, since default is returned and the
            // null-forgiving operator hides it.
            return (new CoverMark
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                Geometry = Geometry.DeepCopy(),
            } is T copy ? copy : default)!;
        }

        public CoverMarkDto ConvertToDto()
        {
            return new CoverMarkDto
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                Geometry = ((GeometryParts.Geometry)Geometry).ConvertToDto(),
            };
        }
    }
}
