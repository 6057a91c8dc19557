/*
 * A closed 2D outline made of IEdge items. It offers point-inside tests, area, winding direction,
 * statical moment and lookup of an edge by its FEM Guid. The inside tests come in two kinds,
 * IsPointInside and IsPointInsideNotOnEdge, which differ in how points on the boundary count. Each
 * kind has three overloads: default, decimal count, and absolute tolerance.
 */
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Common;
using Common.Interfaces.Geometry;
using Domain.Models.Dimension.GeometryParts.LineRay;
using Domain.Models.Dimension.Mark;
using Domain.Services.Element;
using System.Collections.Generic;

namespace Domain.Models.Dimension.GeometryParts;

public interface IContour : IGeometryObject<IContour>, IBox2DExtension, 
    ICenter<Point2D>, ILineSegmentExtensions, ICloneable<IContour>,
    ICommonClosedGeometry2D
{
    IEnumerable<IEdge> Edges { get; set; }
    /// <summary>
    /// Counts the edges whose connection matches the given Guid, the value that IEdge stores in
    /// EdgeConnectionType.
    /// </summary>
    int NumberOfGivenEdgeConnectionInContour(System.Guid selectedEdgeConnection);
    /// <summary>
    /// The flag decides whether overlaps with parallel edges count as intersections.
    /// </summary>
    IEnumerable<LineSegment2D> GetLineSegmentOnContour(LineSegment2D lineSegment2DSegment, bool includeParallelLineSegmentIntersections);
    Point2D GetMaximumPoint2D(Point2D max1, Point2D max2);
    Point2D GetMinimumPoint2D(Point2D min1, Point2D min2);
    bool IsPointInsideNotOnEdge(Point2D point);
    bool IsPointInsideNotOnEdge(Point2D point, int decimalTolerance);
    bool IsPointInsideNotOnEdge(Point2D point, double tolerance);
    bool IsPointInside(Point2D point);
    bool IsPointInside(Point2D point, int decimalTolerance);
    bool IsPointInside(Point2D point, double tolerance);
    int NumberOfEdgeConnections();
    double Area();
    bool Clockwise();
    /// <summary>
    /// The flag tells the method whether this contour is a hole.
    /// </summary>
    Point2D StaticalMoment(bool hole);
    bool IsCircle();
    /// <summary>
    /// Matches against IEdge.FEMGuid.
    /// </summary>
    IEdge GetEdge(System.Guid FEMGuid);
}
