/*
 * A slab mark adds a thickness, a material identifier, a stabilizing flag and a physical alignment
 * to the cover mark. It converts to and from SlabMarkDto and deep-copies itself. The first
 * alignment point and the thickness set the offset to the shell corner.
 */
using Common;
using Common.Geometry;
using Domain.DataTransferObject.Mark.Slabs;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.Mark.Slabs;

/// <summary>
/// The SlabMark class represents a slab layer of a framed structure.
/// </summary>
public class SlabMark : CoverMark, ISlabMark, IDto<SlabMarkDto>
{
    public IEnumerable<Point2D> PhysicalAlignment { get; set; } = new List<Point2D>();

    public SlabMark()
    {
        // Default constructor
    }

    public SlabMark(SlabMarkDto dto)
    {
        Guid = dto.Guid;
        Type = dto.Type;
        Name = dto.Name;
        Thickness = dto.Thickness;
        Material = dto.Material;
        PhysicalAlignment = dto.PhysicalAlignment;
        Geometry = new Geometry(dto.Geometry);
    }

    public bool IsStabilizingElement { get; set; }
    public double Thickness { get; set; }
    public Guid Material { get; set; }

    /// <summary>
    /// Uses only the first alignment point, and First throws InvalidOperationException when the
    /// alignment is empty, as it is by default. For example, the point (0.1, 0.05) with thickness
    /// 0.2 gives (0, -0.1, 0.05).
    /// </summary>
    public Point3D GetOffsetToShellCorner()
    {
        return new Point3D(0, -PhysicalAlignment.First().X, Thickness / 2 - PhysicalAlignment.First().Y);
    }

    public override T DeepCopy<T>()
    {
        return (T)(IElementMark)new SlabMark()
        {
            Guid = Guid,
            Type = Type,
            Name = Name,
            Thickness = Thickness,
            Material = Material,
            PhysicalAlignment = PhysicalAlignment
                .ToList()
                .ConvertAll(point2D => point2D.DeepCopy()),
            Geometry = Geometry.DeepCopy()
        };
    }

    /// <summary>
    /// IsStabilizingElement is not written to the DTO, and the DTO shares this mark's
    /// PhysicalAlignment sequence.
    /// </summary>
    public SlabMarkDto ConvertToDto()
    {
        return new SlabMarkDto()
        {
            Guid = Guid,
            Type = Type,
            Name = Name,
            Geometry = ((Geometry)Geometry).ConvertToDto(),
            Thickness = Thickness,
            Material = Material,
            PhysicalAlignment = PhysicalAlignment
        };
    }
}
