/*
 * A grid line given by 2D start and end points and named from a numeric Id plus a Prefix. It
 * exposes 3D direction, normal and line forms, and the plane members come from IPlaneExtension.
 */
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;

namespace Domain.Models.Dimension.Axis;

public interface IGridLine : IModel, IPlaneExtension
{
    int Id { get; set; }
    bool IdIsLetter { get; set; }
    string Prefix { get; set; }
    Point2D StartPoint { get; set; }
    Point2D EndPoint { get; set; }

    Point3D GetDirection();
    Point3D GetNormalVector();
    Line3D GetLine();
    string GetGridLineName();
}
