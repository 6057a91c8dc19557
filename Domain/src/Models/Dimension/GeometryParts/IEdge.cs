/*
 * One edge of a contour, carrying point data together with arc data (Radius, StartAngle, EndAngle)
 * and an EdgeType. It intersects with lines, segments, arcs, circles and other edges, and each
 * GetIntersection has an IsIntersecting partner. EdgeConnectionType holds a Guid, the value that
 * IContour counts. The join flags mark whether each end point is joined. TransformLocalToGlobal
 * and GetLineSegment3D place the edge in 3D, using a quaternion and placement or an element
 * definition.
 */
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Builder.Line;
using Common.Geometry.Common;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts.LineRay;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using System;
using System.Collections.Generic;

namespace Domain.Models.Dimension.GeometryParts;

public interface IEdge : IGeometryObject<IEdge>, IBox2DExtension, ICenter<Point2D>,
    ILineSegmentExtensions, ICloneable<IEdge>,
    ICommonClosedGeometry2D, ILineSegment2DExtension, ILine2DExtensions, IDirection<Point2D>, ICommonGeometry2D
{
    Guid FEMGuid { get; set; }
    EdgeType EdgeType { get; set; }
    List<Point2D> Points { get; set; }
    double Radius { get; set; }
    double StartAngle { get; set; }
    double EndAngle { get; set; }
    bool IsStartPointJoined { get; set; }
    bool IsEndPointJoined { get; set; }
    Guid EdgeConnectionType { get; set; }
    bool MovingLocal { get; set; }

    double GetLength();
    Point2D GetStartPoint2D();
    Point2D GetEndPoint2D();
    IEnumerable<Point3D> TransformLocalToGlobal(Quaternion quaternion, Point3D placement);
    /// <summary>
    /// Returns an int rather than a bool, so the result is more than a yes or no; the tolerance
    /// comes as a decimal count here and as an absolute distance in the next overload.
    /// </summary>
    int LineRayIsIntersectingEdge(Point2D point, int decimalTolerance);
    int LineRayIsIntersectingEdge(Point2D point, double tolerance);
    IEnumerable<Point2D> GetIntersection(Line2D line); 
    IEnumerable<Point2D> GetIntersection(LineSegment2D lineSegment); 
    IEnumerable<Point2D> GetIntersections(Arc2D arc);
    IEnumerable<Point2D> GetIntersections(Circle2D circle);
    IEnumerable<Point2D> GetIntersection(IEdge edge); 
    bool IsIntersecting(Line2D line2D);
    bool IsIntersecting(LineSegment2D lineSegment2D);
    bool IsIntersecting(Arc2D arc);
    bool IsIntersecting(Circle2D circle);
    bool IsIntersecting(IEdge edge);
    bool IsEdgeConnection();
    /// <summary>
    /// The new modifier hides an inherited LineRay member and narrows its builder to
    /// IEdgeLineRayOperations.
    /// </summary>
    new IDirection2DBuilder<IEdgeLineRayOperations> LineRay(Point2D point);
    LineSegment3D GetLineSegment3D(IElementDefinition<IElementMark> element);
    /// <summary>
    /// The clockwise flag exists only for element marks; the cover overload below takes no winding.
    /// </summary>
    Quaternion GetQuaternion(IElementDefinition<IElementMark> element, bool isClockwise);
    Quaternion GetQuaternion(IElementDefinition<ICoverMark> element);
 }
