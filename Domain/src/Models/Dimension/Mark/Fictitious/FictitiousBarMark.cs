/*
 * Describes a fictitious bar by four stiffness values and one edge. It converts to and from its
 * DTO, deep-copies itself and builds an equivalent solid section: a circle when the two bending
 * stiffnesses nearly agree, otherwise a rectangle, both sized with a fixed elastic modulus.
 * GetOffsetToShellCorner then measures such a section's outer contour. Geometry queries forward to
 * Edge, so Edge must be set before they are called.
 */
using Common;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Services;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using Domain.DataTransferObject.Mark.Fictitious;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Section;
using Domain.Services.Element;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.Mark.Fictitious;

/// <summary>
/// Class representing a fictitious bar mark.
/// </summary>
public class FictitiousBarMark : ElementMark, IFictitiousBarMark, IDto<FictitiousBarMarkDto>
{
    public FictitiousBarMark()
    {
        // Default constructor
    }

    public FictitiousBarMark(FictitiousBarMarkDto dto)
    {
        Guid = dto.Guid;
        Type = dto.Type;
        Name = dto.Name;
        NormalStiffness = dto.NormalStiffness;
        FirstAxisBendingStiffness = dto.FirstAxisBendingStiffness;
        SecondAxisBendingStiffness = dto.SecondAxisBendingStiffness;
        RotationStiffness = dto.RotationStiffness;
        Edge = new Edge(dto.Edge);
    }

    public double NormalStiffness { get; set; }
    public double FirstAxisBendingStiffness { get; set; }
    public double SecondAxisBendingStiffness { get; set; }
    public double RotationStiffness { get; set; }
    public IEdge Edge { get; set; }

    /// <summary>
    /// Converts the stiffness properties to an equivalent physical section.
    /// </summary>
    public ISection ConvertPropertiesToSection()
    {
        // Picks a circle when the bending stiffnesses differ by less than one percent of the
        // smaller one. For example, 100 and 100.5 differ by 0.5, which is under 1, so the result
        // is a circle; 100 and 102 differ by 2, so the result is a rectangle. If either stiffness
        // is zero or negative, the limit is not positive, so the result is a rectangle.
        if (Math.Abs(FirstAxisBendingStiffness - SecondAxisBendingStiffness) <
            Math.Min(FirstAxisBendingStiffness, SecondAxisBendingStiffness) * 0.01)
        {
            return SectionPropertiesToCircle();
        }
        return SectionPropertiesToRectangle();
    }

    /// <summary>
    /// Returns half the contour's bounding box size as an offset: a 0.125 by 1 rectangle gives (0,
    /// -0.0625, -0.5). When the first edge is a circle, the Y offset is positive instead. A null
    /// contour gives the default Point3D.
    /// </summary>
    public Point3D GetOffsetToShellCorner(IContour sectionOuterGeometry)
    {
        if (sectionOuterGeometry == null)
        {
            return new Point3D();
        }

        var sectionGeometry = sectionOuterGeometry?.Edges?.FirstOrDefault();
        var boundary = sectionOuterGeometry!.GetBoundingBox2D().Size;
        if (sectionGeometry?.EdgeType == EdgeType.Circle)
        {
            return new Point3D(0, boundary.X / 2, -boundary.Y / 2);
        }

        return new Point3D(0, -boundary.X / 2, -boundary.Y / 2);
    }

    public LineSegment2D GetLineSegment()
    {
        return Edge.GetLineSegment();
    }

    public Point2D GetDirection()
    {
        return Edge.GetDirection();
    }

    public Line2D GetLine()
    {
        return Edge.GetLine();
    }

    public BoundingBox2D GetBoundingBox2D()
    {
        return Edge.GetBoundingBox2D();
    }

    /// <summary>
    /// Moves each edge point into global coordinates with the element's rotation and placement,
    /// then takes the largest Z. Max throws InvalidOperationException if the edge has no points.
    /// </summary>
    public override double MaximumElevationHeight(IElement element)
    {
        return Edge.Points
            .Select(point2D => point2D.TransformLocalToGlobal(element.Quaternion, element.Placement))
            .Max(x => x.Z);
    }

    /// <summary>
    /// Copies the stiffness values and deep-copies the edge; the cast throws InvalidCastException
    /// unless T accepts a FictitiousBarMark.
    /// </summary>
    public override T DeepCopy<T>()
    {
        return (T)(IElementMark)new FictitiousBarMark()
        {
            Guid = Guid,
            Type = Type,
            Name = Name,
            NormalStiffness = NormalStiffness,
            FirstAxisBendingStiffness = FirstAxisBendingStiffness,
            SecondAxisBendingStiffness = SecondAxisBendingStiffness,
            RotationStiffness = RotationStiffness,
            Edge = Edge.DeepCopy()
        };
    }

    /// <summary>
    /// Edge is declared as IEdge, so this is a runtime reference cast: it throws
    /// InvalidCastException unless the stored edge is an EdgeDto.
    /// </summary>
    public FictitiousBarMarkDto ConvertToDto()
    {
        return new FictitiousBarMarkDto()
        {
            Guid = Guid,
            Type = Type,
            Name = Name,
            NormalStiffness = NormalStiffness,
            FirstAxisBendingStiffness = FirstAxisBendingStiffness,
            SecondAxisBendingStiffness = SecondAxisBendingStiffness,
            RotationStiffness = RotationStiffness,
            Edge = (EdgeDto)Edge
        };
    }

    private ISection SectionPropertiesToCircle()
    {
        var elasticModulus = 2 * Math.Pow(10, 11);
        // Treats FirstAxisBendingStiffness as modulus times second moment of area and solves I =
        // pi d^4 / 64 for the diameter, then halves it. For example, a stiffness of elasticModulus
        // * pi / 64 gives d = 1 and a radius of 0.5. The radius is not clamped.
        var radius = Math.Pow(64 * FirstAxisBendingStiffness / (Math.PI * elasticModulus), 1.0 / 4.0) / 2;

        return new Section.Section()
        {
            Geometry = new Geometry()
            {
                OuterGeometry = new Contour()
                {
                    Edges = new List<IEdge>()
                    {
                        new Edge()
                        {
                            EdgeType = EdgeType.Circle,
                            Points = new List<Point2D> {new Point2D(0, 0)},
                            Radius = radius
                        }
                    }
                }
            }
        };
    }

    private ISection SectionPropertiesToRectangle()
    {
        var elasticModulus = 2 * Math.Pow(10, 11);

        // width and height are half-dimensions, because the edges run from -width to width. For
        // example, with 12 * FirstAxisBendingStiffness / elasticModulus = 1 and 12 *
        // SecondAxisBendingStiffness / elasticModulus = 1/256, the 3/8 power of 1/256 is 0.125, so
        // width is 0.0625.
        var width = Math.Min((Math.Pow(12 * SecondAxisBendingStiffness / elasticModulus /
                Math.Pow(12 * FirstAxisBendingStiffness / elasticModulus, 1.0 / 3.0),
                3.0 / 8.0) / 2), 0.5);
        // Both half-dimensions end up between 0.05 and 0.5.
        width = Math.Max(width, 0.05);

        // Solves I = b h^3 / 12 for the full height with b = 2 * width, then halves it. Continuing
        // the example, (1 / 0.125)^(1/3) / 2 = 1, which is clamped to 0.5.
        var height = Math.Min(Math.Pow(12 * FirstAxisBendingStiffness / (width * 2 * elasticModulus), 1.0 / 3.0) /
                              2, 0.5);
        height = Math.Max(height, 0.05);

        return new Section.Section()
        {
            Geometry = new Geometry()
            {
                OuterGeometry = new Contour()
                {
                    Edges = new List<IEdge>()
                    {
                        new Edge()
                        {
                            // The edges trace the rectangle counterclockwise from the bottom-left
                            // corner, and each one starts where the previous one ends.
                            EdgeType = EdgeType.Line,
                            Points = new List<Point2D>()
                            {
                                new(-width, -height),
                                new(width, -height),
                            }
                        },
                        new Edge()
                        {
                            EdgeType = EdgeType.Line,
                            Points = new List<Point2D>()
                            {
                                new(width, -height),
                                new(width, height),
                            }
                        },
                        new Edge()
                        {
                            EdgeType = EdgeType.Line,
                            Points = new List<Point2D>()
                            {
                                new(width, height),
                                new(-width, height),
                            }
                        },
                        new Edge()
                        {
                            EdgeType = EdgeType.Line,
                            Points = new List<Point2D>()
                            {
                                new(-width, height),
                                new(-width, -height),
                            }
                        },
                    }
                }
            }
        };
    }

    /// <summary>
    /// Get a string table with information about the bars in the list.
    /// </summary>
    /// <param name="elements">The list of bar elements.</param>
    public string GetStringTable(IEnumerable<IElementDefinition<IBarLocationMark>> elements)
    {
        // Describes the bars passed in and reads none of this mark's fields. The start and end
        // points are the minimum and maximum corners of each bar's 3D bounding box, cast to
        // Point2D.
        var builder = new TableStringBuilder<IElementDefinition<IBarLocationMark>>();
        builder.AddColumn("Guid", bar => bar.Mark.Guid.ToString());
        builder.AddColumn("Name", bar => bar.Mark.Name);
        builder.AddColumn("Start point", bar => ((Point2D)bar.GetBoundingBox3D().MinimumPoint).GetStringMessage());
        builder.AddColumn("End point", bar => ((Point2D)bar.GetBoundingBox3D().MaximumPoint).GetStringMessage());

        return builder.CreateString(elements.ToList());
    }
}
