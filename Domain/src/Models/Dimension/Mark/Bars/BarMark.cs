using Common.ExtensionMethods;
using Common.Geometry;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Services;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using Domain.DataTransferObject.Mark.Bars;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Services.Element;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.Mark.Bars
{
    /// <summary>
    /// Represents a physical bar mark with flexural, shear, and truss bar mark, providing methods to transform, select bars,
    /// and evaluate truss limits.
    /// </summary>
    public class BarMark : ElementMarkPhysical, IBarMark, IDto<BarMarkDto>
    {
        public IEnumerable<ITrussPlasticLimit> TensionLimit { get; set; } = new List<ITrussPlasticLimit>();

        public IEnumerable<ITrussPlasticLimit> CompressionLimit { get; set; } = new List<ITrussPlasticLimit>();

        public BarMark()
        {
        }

        /// <summary>
        /// Both limit lists are lazy Select projections, so every enumeration builds new
        /// TrussPlasticLimit objects from the DTO list.
        /// </summary>
        public BarMark(BarMarkDto dto)
        {
            Guid = dto.Guid;
            Type = dto.Type;
            Name = dto.Name;
            PhysicalAlignment = dto.PhysicalAlignment;
            StartSection = dto.StartSection;
            EndSection = dto.EndSection;
            CompressionLimit = dto.CompressionLimit.Select(trussPlasticLimitDto => new TrussPlasticLimit(trussPlasticLimitDto));
            TensionLimit = dto.TensionLimit.Select(trussPlasticLimitDto => new TrussPlasticLimit(trussPlasticLimitDto));
            Edge = new GeometryParts.Edge(dto.Edge);
        }

        public SectionType SectionType { get; set; }


        /// <summary>
        /// The Guid to the section applied at the start of the bar.
        /// </summary>
        public Guid StartSection { get; set; }

        /// <summary>
        /// The Guid to the section applied at the end of the bar.
        /// </summary>
        public Guid EndSection { get; set; }

        public IEdge Edge { get; set; }

        /// <summary>
        /// If the bar is an second class alignment, this will add the required alignment to move it to the plane of the slab.
        /// </summary>
        public Point3D GetOffsetToShellCorner(IContour sectionOuterGeometry)
        {
            Point2D physicalAlignment = PhysicalAlignment.First();

            if (sectionOuterGeometry == null)
            {
                return new Point3D();
            }

            // The edge may be null when the contour has no edges; the section is then treated as
            // non-circular.
            IEdge? edge = sectionOuterGeometry?.Edges?.FirstOrDefault();

            Point2D sectionSize = sectionOuterGeometry.GetBoundingBox2D().Size;

            // A circular section origin does not sit at the geometric center, this will ensure it shifts to the center of the origin.
            if (edge?.EdgeType == EdgeType.Circle)
            {
                return new Point3D(0, physicalAlignment.X + (sectionSize.X / 2), physicalAlignment.Y - (sectionSize.Y / 2));
            }

            return new Point3D(0, physicalAlignment.X - (sectionSize.X / 2), physicalAlignment.Y - (sectionSize.Y / 2));
        }

        /// <summary>
        /// Retrieves a line segment between two global points.
        /// </summary>
        /// <returns>2D line segment spanning the bar.</returns>
        public LineSegment2D GetLineSegment()
        {
            return Edge.GetLineSegment();
        }

        /// <summary>
        /// Calculates the unit direction vector in the XY-plane.
        /// </summary>
        public Point2D GetDirection()
        {
            return Edge.GetDirection();
        }

        /// <summary>
        /// Converts the line segment into an infinite line.
        /// </summary>
        public Line2D GetLine()
        {
            return Edge.GetLine();
        }

        /// <summary>
        /// Computes axis-aligned bounding box of the line segment in the XY-plane.
        /// </summary>
        public BoundingBox2D GetBoundingBox2D()
        {
            return Edge.GetBoundingBox2D();
        }

        /// <summary>
        /// Edge must have at least one point, or Max throws on the empty sequence.
        /// </summary>
        public override double MaximumElevationHeight(IElement element)
        {
            return Edge.Points.Select(point2D => point2D.TransformLocalToGlobal(element.Quaternion, element.Placement)).Max(x => x.Z);
        }

        /// <summary>
        /// SectionType is copied here but is not carried by the constructor from BarMarkDto or by
        /// ConvertToDto, so it survives a copy but not a DTO round trip.
        /// </summary>
        public override T DeepCopy<T>()
        {
            return (new BarMark
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                PhysicalAlignment = PhysicalAlignment.ToList().ConvertAll(point2D => point2D.DeepCopy()),
                SectionType = SectionType,
                StartSection = StartSection,
                CompressionLimit = CompressionLimit.ToList().DeepCopy(),
                TensionLimit = TensionLimit.ToList().DeepCopy(),
                EndSection = EndSection,
                Edge = Edge.DeepCopy(),
            } is T copy ? copy : default)!;
        }

        /// <summary>
        /// Each limit must be a concrete TrussPlasticLimit for the cast in the conversion to
        /// succeed.
        /// </summary>
        public BarMarkDto ConvertToDto()
        {
            return new BarMarkDto
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                PhysicalAlignment = PhysicalAlignment.ToList().ConvertAll(point2D => point2D.DeepCopy()),
                StartSection = StartSection,
                EndSection = EndSection,
                CompressionLimit = CompressionLimit.ToList().ConvertAll(trussPlasticLimit => ((TrussPlasticLimit)trussPlasticLimit).ConvertToDto()),
                TensionLimit = TensionLimit.ToList().ConvertAll(trussPlasticLimit => ((TrussPlasticLimit)trussPlasticLimit).ConvertToDto()),
                Edge = (EdgeDto)Edge,
            };
        }

        /// <summary>
        /// Start and end points are the corners of the 3D bounding box, not the ends of the edge,
        /// so they can differ from the bar's actual endpoints.
        /// </summary>
        public string GetStringTable(IEnumerable<IElementDefinition<IBarLocationMark>> elements)
        {
            TableStringBuilder<IElementDefinition<IBarLocationMark>> tableStringBuilder = new();

            tableStringBuilder.AddColumn("Guid", bar => bar.Mark.Guid.ToString());
            tableStringBuilder.AddColumn("Name", bar => bar.Mark.Name);
            tableStringBuilder.AddColumn("Start point", bar => bar.GetBoundingBox3D().MinimumPoint.GetStringMessage());
            tableStringBuilder.AddColumn("End point", bar => bar.GetBoundingBox3D().MaximumPoint.GetStringMessage());

            return tableStringBuilder.CreateString(elements.ToList());
        }
    }
}
