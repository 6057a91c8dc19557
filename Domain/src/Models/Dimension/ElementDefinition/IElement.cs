/*
 * A placed instance of a mark: it refers to its mark and storey by Guid and is positioned by a
 * Placement point and a Quaternion rotation. The Get3DLocation overloads turn the element's 2D
 * points, boxes and segments into 3D, and Get2DLocation maps a 3D point back to 2D.
 * TransformToOtherLocal2DSystem moves a 2D point from this element's system into another element's
 * system.
 */
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using System;

namespace Domain.Models.Dimension.ElementDefinition;

public interface IElement : IModel, ICloneable<IElement>, IObjectRotation<IElement>, IPlaneExtension
{
    public string Name { get; set; }
    public Guid MarkGuid { get; set; }
    public Guid Storey { get; set; }
    public bool IsStabilizingElement { get; set; }
    public bool IsElementPrinted { get; set; }
    public Point3D Placement { get; set; }
    public Quaternion Quaternion { get; set; }

    /// <summary>
    /// The shell corner is found from an offset passed in by the caller, not from stored data
    /// alone.
    /// </summary>
    public Point3D GetShellCorner(Point3D offsetToShellCorner);
    Point2D GetPlacement2D();
    Point2D TransformToOtherLocal2DSystem(Point2D point, IElement element);
    Point3D Get3DLocation(Point2D point);
    BoundingBox3D Get3DLocation(BoundingBox2D box);
    LineSegment3D Get3DLocation(LineSegment2D lineSegment2D);
    Point2D Get2DLocation(Point3D point);
}
