/*
 * A panel mark adds a span direction and internal panel geometries to the slab mark data. It
 * converts to and from PanelMarkDto and deep-copies itself.
 */
using Common;
using Common.Geometry;
using Domain.DataTransferObject.Mark.Panels;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Slabs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.Mark.Panels;

/// <summary>
/// The PanelMark class represents a structural panel.
/// </summary>
public class PanelMark : SlabMark, IPanelMark, IDto<PanelMarkDto>
{
    public PanelMark()
    {
        // Default constructor
    }

    /// <summary>
    /// PhysicalAlignment keeps the DTO's own sequence rather than a copy, while Geometry is rebuilt
    /// from the DTO geometry.
    /// </summary>
    public PanelMark(PanelMarkDto dto)
    {
        Guid = dto.Guid;
        Type = dto.Type;
        Name = dto.Name;
        Thickness = dto.Thickness;
        Material = dto.Material;
        PhysicalAlignment = dto.PhysicalAlignment;
        Geometry = new Geometry(dto.Geometry);
        SpanDirection = dto.SpanDirection;
    }

    public Point2D SpanDirection { get; set; }
    /// <summary>
    /// Neither constructor sets this, and neither DeepCopy nor ConvertToDto carries it, so it stays
    /// null unless assigned directly.
    /// </summary>
    public IEnumerable<IGeometry> InternalPanels { get; set; }

    /// <summary>
    /// Deep-copies the alignment points and Geometry, while SpanDirection is assigned as is. ToList
    /// throws if PhysicalAlignment is null.
    /// </summary>
    public override T DeepCopy<T>()
    {
        return (T)(IElementMark)new PanelMark()
        {
            Guid = Guid,
            Type = Type,
            Name = Name,
            Thickness = Thickness,
            Material = Material,
            PhysicalAlignment = PhysicalAlignment
                .ToList()
                .ConvertAll(point2D => point2D.DeepCopy()),
            Geometry = Geometry.DeepCopy(),
            SpanDirection = SpanDirection
        };
    }

    /// <summary>
    /// Geometry must be the concrete Geometry class, or the cast throws InvalidCastException.
    /// </summary>
    public PanelMarkDto ConvertToDto()
    {
        return new PanelMarkDto()
        {
            Guid = Guid,
            Type = Type,
            Name = Name,
            Geometry = ((Geometry)Geometry).ConvertToDto(),
            Thickness = Thickness,
            Material = Material,
            PhysicalAlignment = PhysicalAlignment,
            SpanDirection = SpanDirection
        };
    }
}
