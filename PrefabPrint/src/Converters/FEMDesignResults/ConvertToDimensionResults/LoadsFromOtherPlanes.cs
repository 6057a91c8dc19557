/*
 * Turns analysis results of shells and bars that lie outside a given plane into line loads and
 * point loads acting on the cover elements of that plane. GetLineLoadsFromOtherPlanes walks the
 * straight, connected edges of nearby shells, reads per-edge force and moment distributions for
 * each calculated load combination, and projects them onto axes of the plane. GetBarLoads reads
 * results at bar ends and at interior result pairs and places them as point loads wherever the bar
 * touches the plane. Both paths pass each candidate load to GetElement, which picks the plane
 * element containing the load point, and drop loads that are near zero or land on no element.
 */
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Element;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Converters.FEMDesignResults.ConvertToDimensionResults
{
    /// <summary>
    /// Holds only the three injected services in readonly fields, so every result depends on the
    /// arguments and on what the repositories return at call time.
    /// </summary>
    public class LoadsFromOtherPlanes
    {
        /// <summary>
        /// Source of the load combination, bar, fictitious bar, dimension result and FEM result
        /// repositories read below.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IElementService elementService;

        public LoadsFromOtherPlanes(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, IElementService elementService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.elementService = elementService;
        }

        /// <summary>
        /// The quaternion is the rotation of the plane's local system and is used with plane.Point
        /// to map global points into plane coordinates; planeelements are the cover shells that may
        /// receive loads. The list is empty when no other shell's box overlaps theirs.
        /// </summary>
        public List<ILineLoad3D> GetLineLoadsFromOtherPlanes(Plane plane, IEnumerable<IElementDefinition<ICoverMark>> planeelements, Quaternion quaternion, bool withLoadsInEdgeConnection)
        {
            List<ILineLoad3D> lineLoad3Ds = new List<ILineLoad3D>();
            // Candidates are shells not lying on the plane; the bounding-box test below narrows
            // them before any geometry is loaded.
            List<IElementDefinition<ICoverMark>> elementDefinitions = elementJoinedMarkService.GetShellsNotCoverNotOnSelectedPlane(plane).ToList();
            List<BoundingBox3D> boundingBox3Ds = new List<BoundingBox3D>();
            foreach (IElementDefinition<ICoverMark> item in planeelements)
            {
                boundingBox3Ds.Add(item.GetBoundingBox3D());
            }
            // One box enclosing every plane element, so each other shell needs a single
            // intersection test instead of one per plane element.
            BoundingBox3D joinedBox = new BoundingBox3D(boundingBox3Ds);
            foreach (IElementDefinition<ICoverMark> elementDefinition in elementDefinitions)
            {
                if (elementDefinition.GetBoundingBox3D().IsIntersecting(joinedBox))
                {
                    // Edges are in the shell's local 2D system; GetEdgeLineLoad maps them to
                    // global coordinates with the element's quaternion and placement.
                    IGeometry geometry = elementService.GetGeometry(elementDefinition.Element);
                    var shellEdges = geometry.OuterGeometry.Edges;
                    foreach (IEdge edge in shellEdges)
                    {
                        foreach (ILineLoad3D lineLoad3D in GetEdgeLineLoad(plane, planeelements, quaternion, elementDefinition.Element, edge, withLoadsInEdgeConnection))
                        {
                            lineLoad3Ds.Add(lineLoad3D);
                        }
                    }
                    // Hole edges go through the same path as outer edges, so a connected edge
                    // around an opening can also load the plane.
                    var holeContours = geometry.Holes;
                    foreach (IContour hole in holeContours)
                    {
                        foreach (IEdge edge in hole.Edges)
                        {
                            foreach (ILineLoad3D lineLoad3D in GetEdgeLineLoad(plane, planeelements, quaternion, elementDefinition.Element, edge, withLoadsInEdgeConnection))
                            {
                                lineLoad3Ds.Add(lineLoad3D);
                            }
                        }
                    }
                }
            }
            return lineLoad3Ds;
        }

        /// <summary>
        /// Gathers bar point loads for every load combination calculated in the analysis, one pass
        /// of the overload below per combination. The simplified flag is forwarded as that
        /// overload's withLoadsInEdgeConnection argument.
        /// </summary>
        public List<IPointLoad> GetBarLoads(Plane plane, IEnumerable<IElementDefinition<ICoverMark>> planeelements, Quaternion quaternion, bool simplified = true)
        {
            List<IPointLoad> pointLoads = new List<IPointLoad>();
            foreach (ILoadCombination loadCombination in unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign())
            {
                foreach (IPointLoad pointLoad in GetBarLoads(plane, planeelements, quaternion, loadCombination.Guid, simplified))
                {
                    pointLoads.Add(pointLoad);
                }
            }
            return pointLoads;
        }

        /// <summary>
        /// Produces point loads from every bar element for one load combination. Each bar's edge is
        /// looked up in the bar or fictitious bar repository through the element's mark guid.
        /// </summary>
        public List<IPointLoad> GetBarLoads(Plane plane, IEnumerable<IElementDefinition<ICoverMark>> planeelements, Quaternion quaternion, Guid loadCombinationGuid, bool withLoadsInEdgeConnection = true)
        {
            List<IPointLoad> pointLoads = new List<IPointLoad>();
            List<IElementDefinition<IBarLocationMark>> barLines = elementJoinedMarkService.GetAllBarElements().ToList();
            foreach (IElementDefinition<IBarLocationMark> bar in barLines)
            {
                elementService.GetElementMark(bar.Element.Guid);
                IEdge edge;
                // Only beams, columns, purlins, trusses and fictitious bars have an edge. For other
                // types the edge stays null, and GetBarLoad would then fail when it reads EdgeType.
                switch (elementService.GetElementType(bar.Element.Guid))
                {
                    case ElementType.Beam:
                    case ElementType.Column:
                    case ElementType.Purlin:
                    case ElementType.Truss:
                        edge = unitOfWork.BarRepository.Get(bar.Element.MarkGuid).Edge;
                        break;
                    case ElementType.FictitiousBar:
                        edge = unitOfWork.FictitiousBarRepository.Get(bar.Element.MarkGuid).Edge;
                        break;
                    default:
                        edge = null;
                        break;
                }
                foreach (IPointLoad pointLoad in GetBarLoad(plane, planeelements, quaternion, loadCombinationGuid, bar.Element, edge, withLoadsInEdgeConnection))
                {
                    pointLoads.Add(pointLoad);
                }
            }
            return pointLoads;
        }

        /// <summary>
        /// Yields nothing unless the edge is straight, carries a non-empty edge connection guid and
        /// lies in the plane; otherwise it emits at most one line load per distribution segment,
        /// per force or moment component, per load combination.
        /// </summary>
        private List<ILineLoad3D> GetEdgeLineLoad(Plane plane, IEnumerable<IElementDefinition<ICoverMark>> planeelements, Quaternion quaternion, IElement otherElement, IEdge otherEdge, bool withLoadsInEdgeConnection)
        {
            List<ILineLoad3D> lineLoad3Ds = new List<ILineLoad3D>();
            if (otherEdge.EdgeType == EdgeType.Line && otherEdge.EdgeConnectionType != Guid.Empty)
            {
                // Both ends are mapped from the shell's local 2D system to global 3D before any
                // plane test.
                Point3D point3D1 = otherEdge.Points[0].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                Point3D point3D2 = otherEdge.Points[1].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                // Built with the two-point constructor, as the bar direction vectors are, this is
                // the vector from the first end to the second, so IsOnPlane tests the line through
                // point3D1 in that direction at precision 6.
                Point3D point3D3 = new Point3D(point3D1, point3D2);
                if (plane.IsOnPlane(point3D1, point3D3, 6))
                {
                    IGeometry geometry = elementService.GetGeometry(otherElement);
                    // The contour that owns the edge supplies its winding, which
                    // AddLineLoadFromOtherEdge uses to orient the shell's local axes.
                    IContour contour = geometry.GetContour(otherEdge);
                    // Combinations are re-read from the repository for each edge that passes the
                    // plane test.
                    foreach (ILoadCombination loadCombination in unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().ToList())
                    {
                        // Results are stored per combination, element and edge line index; a
                        // combination with no result for this edge adds nothing.
                        IDimensionResult dimensionResult = unitOfWork.DimensionResultRepository.GetDimensionResult(loadCombination.Guid, otherElement.Guid, geometry.GetLineIndex(otherEdge));
                        if (dimensionResult != null)
                        {
                            // Each distribution is one segment of the edge with positions x1, x2
                            // and values y1, y2. Forces are handled before moments, so within each
                            // combination the output keeps that order.
                            foreach (ILineDistribution lineDistribution in dimensionResult.ForceDistribution.X)
                            {
                                ILineLoad3D lineLoad3D = AddLineLoadFromOtherEdge(plane, planeelements, quaternion, loadCombination.Guid, otherElement, contour, otherEdge, point3D1, point3D2, lineDistribution, ForceType.ForceX, withLoadsInEdgeConnection);
                                if (lineLoad3D != null)
                                {
                                    lineLoad3Ds.Add(lineLoad3D);
                                }
                            }
                            foreach (ILineDistribution lineDistribution in dimensionResult.ForceDistribution.Y)
                            {
                                ILineLoad3D lineLoad3D = AddLineLoadFromOtherEdge(plane, planeelements, quaternion, loadCombination.Guid, otherElement, contour, otherEdge, point3D1, point3D2, lineDistribution, ForceType.ForceY, withLoadsInEdgeConnection);
                                if (lineLoad3D != null)
                                {
                                    lineLoad3Ds.Add(lineLoad3D);
                                }
                            }
                            foreach (ILineDistribution lineDistribution in dimensionResult.ForceDistribution.Z)
                            {
                                ILineLoad3D lineLoad3D = AddLineLoadFromOtherEdge(plane, planeelements, quaternion, loadCombination.Guid, otherElement, contour, otherEdge, point3D1, point3D2, lineDistribution, ForceType.ForceZ, withLoadsInEdgeConnection);
                                if (lineLoad3D != null)
                                {
                                    lineLoad3Ds.Add(lineLoad3D);
                                }
                            }
                            // MomentX segments are passed on as well, but AddLineLoadFromOtherEdge
                            // has no case for them and returns null.
                            foreach (ILineDistribution lineDistribution in dimensionResult.MomentDistribution.X)
                            {
                                ILineLoad3D lineLoad3D = AddLineLoadFromOtherEdge(plane, planeelements, quaternion, loadCombination.Guid, otherElement, contour, otherEdge, point3D1, point3D2, lineDistribution, ForceType.MomentX, withLoadsInEdgeConnection);
                                if (lineLoad3D != null)
                                {
                                    lineLoad3Ds.Add(lineLoad3D);
                                }
                            }
                            foreach (ILineDistribution lineDistribution in dimensionResult.MomentDistribution.Y)
                            {
                                ILineLoad3D lineLoad3D = AddLineLoadFromOtherEdge(plane, planeelements, quaternion, loadCombination.Guid, otherElement, contour, otherEdge, point3D1, point3D2, lineDistribution, ForceType.MomentY, withLoadsInEdgeConnection);
                                if (lineLoad3D != null)
                                {
                                    lineLoad3Ds.Add(lineLoad3D);
                                }
                            }
                            foreach (ILineDistribution lineDistribution in dimensionResult.MomentDistribution.Z)
                            {
                                ILineLoad3D lineLoad3D = AddLineLoadFromOtherEdge(plane, planeelements, quaternion, loadCombination.Guid, otherElement, contour, otherEdge, point3D1, point3D2, lineDistribution, ForceType.MomentZ, withLoadsInEdgeConnection);
                                if (lineLoad3D != null)
                                {
                                    lineLoad3Ds.Add(lineLoad3D);
                                }
                            }
                        }
                    }
                }
            }
            return lineLoad3Ds;
        }

        /// <summary>
        /// Converts one bar's FEM results into point loads at its start, its end and each interior
        /// result pair, keeping only points on the plane. For an edge type other than Line the list
        /// stays empty.
        /// </summary>
        private List<IPointLoad> GetBarLoad(Plane plane, IEnumerable<IElementDefinition<ICoverMark>> planeelements, Quaternion quaternion, Guid loadCombinationGuid, IElement otherElement, IEdge otherEdge, bool withLoadsInEdgeConnection)
        {
            List<IPointLoad> pointLoads = new List<IPointLoad>();
            if (otherEdge.EdgeType == EdgeType.Line)
            {
                // Bars use line index 0; LineResults holds the sections along the bar in order and
                // is read from both ends and in pairs below.
                IFEMResult fEMResult = unitOfWork.FEMResultRepository.GetAllFEMResultWithinLoadCombinationElementAndLineIndex(loadCombinationGuid, otherElement.Guid, 0);
                Point3D startPoint = otherEdge.Points[0].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                Point3D endPoint = otherEdge.Points[1].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                // The bar's local axes come from mapping local (0,0), (1,0), (0,1) and (0,0,1) to
                // global and subtracting the mapped origin, so each direction carries the
                // element's rotation but not its placement.
                Point3D point = new Point2D(0, 0).TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                Point3D point1 = new Point2D(1, 0).TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                Point3D point2 = new Point2D(0, 1).TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                Point3D point3 = new Point3D(0, 0, 1).TransformPoint(otherElement.Quaternion).Add(otherElement.Placement);
                Point3D xDiretion = new Point3D(point, point1);
                Point3D yDirection = new Point3D(point, point2);
                Point3D zDirection = new Point3D(point, point3);

                // Tolerance 5 for the plane test, the same value AddBarLoad checks again.
                if (plane.IsPointOnPlane(startPoint, 5))
                {
                    // At the start section the X force and moment keep their sign while Y and Z
                    // are negated; at the end section the pattern is reversed, with X negated and
                    // Y and Z kept. First and Last throw on an empty LineResults.
                    ILineResult lineResult = new LineResult
                    {
                        Moment = new Force(),
                        Force = new Force
                        {
                            X = fEMResult.LineResults.First().Force.X,
                            Y = -fEMResult.LineResults.First().Force.Y,
                            Z = -fEMResult.LineResults.First().Force.Z
                        },
                    };
                    lineResult.Moment.X = fEMResult.LineResults.First().Moment.X;
                    lineResult.Moment.Y = -fEMResult.LineResults.First().Moment.Y;
                    lineResult.Moment.Z = -fEMResult.LineResults.First().Moment.Z;
                    // One receiving element is found per point and shared by all six components,
                    // each of which AddBarLoad may still drop when near zero.
                    Guid guid = GetElement(planeelements, startPoint, withLoadsInEdgeConnection);
                    IPointLoad pointLoad = AddBarLoad(plane, loadCombinationGuid, startPoint, xDiretion, lineResult.Force.X, LoadType.Force, guid, withLoadsInEdgeConnection);
                    if (pointLoad != null)
                    {
                        pointLoads.Add(pointLoad);
                    }
                    pointLoad = AddBarLoad(plane, loadCombinationGuid, startPoint, yDirection, lineResult.Force.Y, LoadType.Force, guid, withLoadsInEdgeConnection);
                    if (pointLoad != null)
                    {
                        pointLoads.Add(pointLoad);
                    }
                    pointLoad = AddBarLoad(plane, loadCombinationGuid, startPoint, zDirection, lineResult.Force.Z, LoadType.Force, guid, withLoadsInEdgeConnection);
                    if (pointLoad != null)
                    {
                        pointLoads.Add(pointLoad);
                    }
                    pointLoad = AddBarLoad(plane, loadCombinationGuid, startPoint, xDiretion, lineResult.Moment.X, LoadType.Moment, guid, withLoadsInEdgeConnection);
                    if (pointLoad != null)
                    {
                        pointLoads.Add(pointLoad);
                    }
                    pointLoad = AddBarLoad(plane, loadCombinationGuid, startPoint, yDirection, lineResult.Moment.Y, LoadType.Moment, guid, withLoadsInEdgeConnection);
                    if (pointLoad != null)
                    {
                        pointLoads.Add(pointLoad);
                    }
                    pointLoad = AddBarLoad(plane, loadCombinationGuid, startPoint, zDirection, lineResult.Moment.Z, LoadType.Moment, guid, withLoadsInEdgeConnection);
                    if (pointLoad != null)
                    {
                        pointLoads.Add(pointLoad);
                    }
                }

                // A bar can touch the plane at both ends, so the start and end checks run
                // independently and can both add loads.
                if (plane.IsPointOnPlane(endPoint, 5))
                {
                    ILineResult lineResult = new LineResult
                    {
                        Moment = new Force(),
                        Force = new Force
                        {
                        }
                    };
                    Guid guid = GetElement(planeelements, endPoint, withLoadsInEdgeConnection);
                    lineResult.Force.X = -fEMResult.LineResults.Last().Force.X;
                    lineResult.Force.Y = fEMResult.LineResults.Last().Force.Y;
                    lineResult.Force.Z = fEMResult.LineResults.Last().Force.Z;
                    lineResult.Moment.X = -fEMResult.LineResults.Last().Moment.X;
                    lineResult.Moment.Y = fEMResult.LineResults.Last().Moment.Y;
                    lineResult.Moment.Z = fEMResult.LineResults.Last().Moment.Z;
                    IPointLoad pointLoad = AddBarLoad(plane, loadCombinationGuid, endPoint, xDiretion, lineResult.Force.X, LoadType.Force, guid, withLoadsInEdgeConnection);
                    if (pointLoad != null)
                    {
                        pointLoads.Add(pointLoad);
                    }
                    pointLoad = AddBarLoad(plane, loadCombinationGuid, endPoint, yDirection, lineResult.Force.Y, LoadType.Force, guid, withLoadsInEdgeConnection);
                    if (pointLoad != null)
                    {
                        pointLoads.Add(pointLoad);
                    }
                    pointLoad = AddBarLoad(plane, loadCombinationGuid, endPoint, zDirection, lineResult.Force.Z, LoadType.Force, guid, withLoadsInEdgeConnection);
                    if (pointLoad != null)
                    {
                        pointLoads.Add(pointLoad);
                    }
                    pointLoad = AddBarLoad(plane, loadCombinationGuid, endPoint, xDiretion, lineResult.Moment.X, LoadType.Moment, guid, withLoadsInEdgeConnection);
                    if (pointLoad != null)
                    {
                        pointLoads.Add(pointLoad);
                    }
                    pointLoad = AddBarLoad(plane, loadCombinationGuid, endPoint, yDirection, lineResult.Moment.Y, LoadType.Moment, guid, withLoadsInEdgeConnection);
                    if (pointLoad != null)
                    {
                        pointLoads.Add(pointLoad);
                    }
                    pointLoad = AddBarLoad(plane, loadCombinationGuid, endPoint, zDirection, lineResult.Moment.Z, LoadType.Moment, guid, withLoadsInEdgeConnection);
                    if (pointLoad != null)
                    {
                        pointLoads.Add(pointLoad);
                    }
                }
                // Interior results are read in pairs (2i-1, 2i), with the position taken from the
                // first of each pair; index 0 and any final unpaired entries are left out. With 6
                // results, i runs over 1 and 2, reading pairs (1,2) and (3,4).
                for (int i = 1; i < fEMResult.LineResults.Count() / 2; i++)
                {
                    // The point lies Placement units along the bar's x direction from the start
                    // point.
                    Point3D point4 = new Point3D
                        (
                        x: startPoint.X + (xDiretion.X * (fEMResult.LineResults[2 * i - 1].Placement)),
                        y: startPoint.Y + (xDiretion.Y * (fEMResult.LineResults[2 * i - 1].Placement)),
                        z: startPoint.Z + (xDiretion.Z * (fEMResult.LineResults[2 * i - 1].Placement))
                        );
                    // Interior points off the plane are skipped here before the receiving element
                    // is searched.
                    if (plane.IsPointOnPlane(point4, 5))
                    {
                        Guid guid = GetElement(planeelements, point4, withLoadsInEdgeConnection);
                        ILineResult lineResult = new LineResult
                        {
                            Moment = new Force(),
                            Force = new Force
                            {
                            }
                        };
                        // Each component is the difference across the pair: X and the X moment as
                        // later minus earlier, Y and Z as earlier minus later. With Force.X 10 at
                        // index 1 and 4 at index 2, X is 4 - 10 = -6; with Force.Y 3 and 5, Y is
                        // -5 + 3 = -2.
                        lineResult.Force.X = fEMResult.LineResults[2 * i].Force.X - fEMResult.LineResults[2 * i - 1].Force.X;
                        lineResult.Force.Y = -fEMResult.LineResults[2 * i].Force.Y + fEMResult.LineResults[2 * i - 1].Force.Y;
                        lineResult.Force.Z = -fEMResult.LineResults[2 * i].Force.Z + fEMResult.LineResults[2 * i - 1].Force.Z;
                        lineResult.Moment.X = fEMResult.LineResults[2 * i].Moment.X - fEMResult.LineResults[2 * i - 1].Moment.X;
                        lineResult.Moment.Y = -fEMResult.LineResults[2 * i].Moment.Y + fEMResult.LineResults[2 * i - 1].Moment.Y;
                        lineResult.Moment.Z = -fEMResult.LineResults[2 * i].Moment.Z + fEMResult.LineResults[2 * i - 1].Moment.Z;
                        IPointLoad pointLoad = AddBarLoad(plane, loadCombinationGuid, point4, xDiretion, lineResult.Force.X, LoadType.Force, guid, withLoadsInEdgeConnection);
                        if (pointLoad != null)
                        {
                            pointLoads.Add(pointLoad);
                        }
                        pointLoad = AddBarLoad(plane, loadCombinationGuid, point4, yDirection, lineResult.Force.Y, LoadType.Force, guid, withLoadsInEdgeConnection);
                        if (pointLoad != null)
                        {
                            pointLoads.Add(pointLoad);
                        }
                        pointLoad = AddBarLoad(plane, loadCombinationGuid, point4, zDirection, lineResult.Force.Z, LoadType.Force, guid, withLoadsInEdgeConnection);
                        if (pointLoad != null)
                        {
                            pointLoads.Add(pointLoad);
                        }
                        pointLoad = AddBarLoad(plane, loadCombinationGuid, point4, xDiretion, lineResult.Moment.X, LoadType.Moment, guid, withLoadsInEdgeConnection);
                        if (pointLoad != null)
                        {
                            pointLoads.Add(pointLoad);
                        }
                        pointLoad = AddBarLoad(plane, loadCombinationGuid, point4, yDirection, lineResult.Moment.Y, LoadType.Moment, guid, withLoadsInEdgeConnection);
                        if (pointLoad != null)
                        {
                            pointLoads.Add(pointLoad);
                        }
                        pointLoad = AddBarLoad(plane, loadCombinationGuid, point4, zDirection, lineResult.Moment.Z, LoadType.Moment, guid, withLoadsInEdgeConnection);
                        if (pointLoad != null)
                        {
                            pointLoads.Add(pointLoad);
                        }
                    }
                }
            }
            return pointLoads;
        }

        /// <summary>
        /// Builds one 3D line load on this plane from one distribution segment of another shell's
        /// connected edge. Returns null when the component has no case, when both end values are
        /// within 0.0001 of zero, or when no plane element contains the segment midpoint.
        /// </summary>
        private ILineLoad3D AddLineLoadFromOtherEdge(Plane plane, IEnumerable<IElementDefinition<ICoverMark>> planeelements, Quaternion quaternion, Guid loadCombinationGuid, IElement otherElement, IContour otherContour, IEdge otherEdge, Point3D otherPoint1, Point3D otherPoint2, ILineDistribution otherLineDistribution, ForceType otherForceType, bool withLoadsInEdgeConnection = true)
        {
            ILineLoad3D lineLoad3D = null;
            // Segment positions are distances along the edge from its first end, turned into
            // global points by NewOtherPoint.
            Point3D point1New = NewOtherPoint(otherLineDistribution.x1, otherPoint1, otherPoint2);
            Point3D point2New = NewOtherPoint(otherLineDistribution.x2, otherPoint1, otherPoint2);
            // The edge ends in the plane's own 2D coordinates, so FindVector3DYUnitVector can
            // build the edge's in-plane perpendicular.
            Point2D point2DOnPlane1 = otherPoint1.TransformGlobalToLocal(quaternion, plane.Point);
            Point2D point2DOnPlane2 = otherPoint2.TransformGlobalToLocal(quaternion, plane.Point);
            IEdge newEdge = new Edge();
            newEdge.Points.Add(point2DOnPlane1);
            newEdge.Points.Add(point2DOnPlane2);
            newEdge.EdgeType = EdgeType.Line;
            Point3D localXAxis1 = new Point3D(otherPoint1, otherPoint2).ConvertToUnitVector();
            // Axes of the receiving plane use a fixed clockwise flag; axes of the other shell
            // follow the winding of the contour that owns its edge.
            Point3D localYAxis1 = FindVector3DYUnitVector(quaternion, plane.Point, newEdge, true);
            Point3D localZAxis1 = FindVector3DZUnitVector(quaternion, plane.Point, true);
            Point3D localYAxis2 = FindVector3DYUnitVector(otherElement.Quaternion, otherElement.Placement, otherEdge, otherContour.Clockwise());
            Point3D localZAxis2 = FindVector3DZUnitVector(otherElement.Quaternion, otherElement.Placement, otherContour.Clockwise());

            switch (otherForceType)
            {
                // ForceX acts along the edge, so it keeps the edge direction and only flips the
                // sign of both values.
                case ForceType.ForceX:
                    lineLoad3D = new LineLoad3D { Guid = Guid.NewGuid(), LoadType = LoadType.Force, Direction = localXAxis1, Start = point1New, End = point2New, StartValue = -otherLineDistribution.y1, EndValue = -otherLineDistribution.y2, LoadCaseGuid = loadCombinationGuid };
                    lineLoad3D.AssignedToElementGuid = GetElement(planeelements, point1New, point2New, withLoadsInEdgeConnection);
                    break;
                // The force across the edge is scaled by the cosine of the angle between the
                // plane's in-plane perpendicular and the other shell's matching axis. At 60
                // degrees a y1 of 10 becomes 10 * 0.5 = 5; at 90 degrees it falls to about zero
                // and the load is dropped below.
                case ForceType.ForceY:
                    lineLoad3D = new LineLoad3D { Guid = Guid.NewGuid(), LoadType = LoadType.Force, Direction = localYAxis1, Start = point1New, End = point2New, StartValue = otherLineDistribution.y1 * Math.Cos(localYAxis1.AngleBetweenVectors(localYAxis2)), EndValue = otherLineDistribution.y2 * Math.Cos(localYAxis1.AngleBetweenVectors(localYAxis2)), LoadCaseGuid = loadCombinationGuid };
                    lineLoad3D.AssignedToElementGuid = GetElement(planeelements, point1New, point2New, withLoadsInEdgeConnection);
                    break;
                // ForceZ, normal to the other shell, is also laid along localYAxis1, weighted by
                // the cosine of its angle to the other shell's normal.
                case ForceType.ForceZ:
                    lineLoad3D = new LineLoad3D { Guid = Guid.NewGuid(), LoadType = LoadType.Force, Direction = localYAxis1, Start = point1New, End = point2New, StartValue = otherLineDistribution.y1 * Math.Cos(localYAxis1.AngleBetweenVectors(localZAxis2)), EndValue = otherLineDistribution.y2 * Math.Cos(localYAxis1.AngleBetweenVectors(localZAxis2)), LoadCaseGuid = loadCombinationGuid };
                    lineLoad3D.AssignedToElementGuid = GetElement(planeelements, point1New, point2New, withLoadsInEdgeConnection);
                    break;
                // Moments act about the plane normal localZAxis1, each weighted by the cosine of
                // its angle to the matching axis of the other shell.
                case ForceType.MomentY:
                    lineLoad3D = new LineLoad3D { Guid = Guid.NewGuid(), LoadType = LoadType.Moment, Direction = localZAxis1, Start = point1New, End = point2New, StartValue = otherLineDistribution.y1 * Math.Cos(localZAxis1.AngleBetweenVectors(localYAxis2)), EndValue = otherLineDistribution.y2 * Math.Cos(localZAxis1.AngleBetweenVectors(localYAxis2)), LoadCaseGuid = loadCombinationGuid };
                    lineLoad3D.AssignedToElementGuid = GetElement(planeelements, point1New, point2New, withLoadsInEdgeConnection);
                    break;
                case ForceType.MomentZ:
                    lineLoad3D = new LineLoad3D { Guid = Guid.NewGuid(), LoadType = LoadType.Moment, Direction = localZAxis1, Start = point1New, End = point2New, StartValue = otherLineDistribution.y1 * Math.Cos(localZAxis1.AngleBetweenVectors(localZAxis2)), EndValue = otherLineDistribution.y2 * Math.Cos(localZAxis1.AngleBetweenVectors(localZAxis2)), LoadCaseGuid = loadCombinationGuid };
                    lineLoad3D.AssignedToElementGuid = GetElement(planeelements, point1New, point2New, withLoadsInEdgeConnection);
                    break;
                // MomentX and any other force type produce no load.
                default:
                    return null;
            }
            // A load is kept if either end exceeds 0.0001 in magnitude, so a segment rising from
            // zero at one end still counts.
            if (Math.Abs(lineLoad3D.StartValue) > 0.0001 || Math.Abs(lineLoad3D.EndValue) > 0.0001)
            {
                if (lineLoad3D.AssignedToElementGuid != Guid.Empty)
                {
                    return lineLoad3D;
                }
                else
                { return null; }
            }
            else
            { return null; }
        }

        /// <summary>
        /// Wraps one scalar component as a point load in the given direction. Returns null when the
        /// point is off the plane at tolerance 5, the magnitude is at most 0.0001, or the receiving
        /// element guid is empty.
        /// </summary>
        private IPointLoad AddBarLoad(Plane plane, Guid loadCombinationGuid, Point3D point, Point3D forceDirection, double value, LoadType loadType, Guid assignedToElementGuid, bool withLoadsInEdgeConnection)
        {
            if (plane.IsPointOnPlane(point, 5))
            {
                PointLoad pointLoad = new PointLoad { Guid = Guid.NewGuid(), LoadType = loadType, LoadCaseGuid = loadCombinationGuid, Placement = point, Value = value, Direction = forceDirection, AssignedToElementGuid = assignedToElementGuid };
                if (Math.Abs(pointLoad.Value) > 0.0001 && pointLoad.AssignedToElementGuid != Guid.Empty)
                {
                    return pointLoad;
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Assigns a line load by its midpoint; for ends (0,0,0) and (4,2,0) the point tested is
        /// (2,1,0).
        /// </summary>
        private Guid GetElement(IEnumerable<IElementDefinition<ICoverMark>> planeelements, Point3D startPoint, Point3D endPoint, bool withLoadsInEdgeConnection)
        {
            Point3D point = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
            return GetElement(planeelements, point, withLoadsInEdgeConnection);
        }

        /// <summary>
        /// Picks the plane element whose geometry contains the point, testing it in each element's
        /// local coordinates. When withLoadsInEdgeConnection is false, an element is also rejected
        /// if IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint holds there. One match wins, none
        /// gives Guid.Empty, and several go to the tie-break below.
        /// </summary>
        private Guid GetElement(IEnumerable<IElementDefinition<ICoverMark>> planeelements, Point3D point, bool withLoadsInEdgeConnection)
        {
            List<IElementDefinition<ICoverMark>> elements;
            if (withLoadsInEdgeConnection)
            {
                elements = planeelements.Where(x => elementService.GetGeometry(x.Element).IsPointInside(point.TransformGlobalToLocal(x.Element.Quaternion, x.Element.Placement))).ToList();
            }
            else
            {
                elements = planeelements.Where(x => elementService.GetGeometry(x.Element).IsPointInside(point.TransformGlobalToLocal(x.Element.Quaternion, x.Element.Placement))).Where(x => !elementService.GetGeometry(x.Element).IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(point.TransformGlobalToLocal(x.Element.Quaternion, x.Element.Placement))).ToList();
            }
            if (elements.Count == 1)
            {
                return elements[0].Element.Guid;
            }
            else if (elements.Count == 0)
            {
                return Guid.Empty;
            }
            else
            {
                // With several matches the point is moved 0.01 down the global Z axis and tested
                // again with the same filters; if no element contains the moved point, the first
                // original match is returned.
                Point3D newpoint = new Point3D(point.X, point.Y, point.Z - 0.01);
                List<IElementDefinition<ICoverMark>> newPlaneElements;
                if (withLoadsInEdgeConnection)
                {
                    newPlaneElements = planeelements.Where(x => elementService.GetGeometry(x.Element).IsPointInside(newpoint.TransformGlobalToLocal(x.Element.Quaternion, x.Element.Placement))).ToList();
                }
                else
                {
                    newPlaneElements = planeelements.Where(x => elementService.GetGeometry(x.Element).IsPointInside(newpoint.TransformGlobalToLocal(x.Element.Quaternion, x.Element.Placement))).Where(x => !elementService.GetGeometry(x.Element).IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(newpoint.TransformGlobalToLocal(x.Element.Quaternion, x.Element.Placement))).ToList();
                }
                if (newPlaneElements.Count == 0)
                {
                    return elements[0].Element.Guid;
                }

                // The first original match that also contains the moved point wins, in the order
                // of planeelements, so the result depends on how the caller orders them.
                foreach (IElementDefinition<ICoverMark> element in elements)
                {
                    foreach (IElementDefinition<ICoverMark> newPlaneElement in newPlaneElements)
                    {
                        if (newPlaneElement.Element.Guid == element.Element.Guid)
                        {
                            return newPlaneElement.Element.Guid;
                        }
                    }
                }
                return elements[0].Element.Guid;
            }
        }

        /// <summary>
        /// Returns the unit vector from point1 to point2; the quaternion and placement arguments
        /// play no part in the result.
        /// </summary>
        private static Point3D FindVector3DXUnitVector(Quaternion quaternion, Point3D placement, Point3D point1, Point3D point2)
        {
            Point3D localXAxis = new Point3D(point1, point2);
            localXAxis = localXAxis.ConvertToUnitVector();
            return localXAxis;
        }

        /// <summary>
        /// Turns an edge's 2D direction into a global unit vector perpendicular to it within the
        /// element's plane. The 2D perpendicular, turned one way or the other by the clockwise
        /// flag, is mapped to global together with the local origin, and the mapped origin is
        /// subtracted so placement cancels out. The edge needs at least two points.
        /// </summary>
        private static Point3D FindVector3DYUnitVector(Quaternion quaternion, Point3D placement, IEdge edge, bool clockwise)
        {
            Point2D point2DUnit = new Point2D(edge.Points[0], edge.Points[1]).ConvertToUnitVector();
            Point2D point2DUnitYAxis;
            if (!clockwise)
            {
                point2DUnitYAxis = new Point2D(point2DUnit.DeepCopy().GetPerpendicularCounterClockwise());
            }
            else
            {
                point2DUnitYAxis = new Point2D(point2DUnit.DeepCopy().GetPerpendicularClockwise());
            }
            Point2D point2DOnPlane1 = new Point2D(0, 0);
            Point2D point2DOnPlane2 = new Point2D(point2DUnitYAxis.X, point2DUnitYAxis.Y);
            Point3D point1New = point2DOnPlane1.TransformLocalToGlobal(quaternion, placement);
            Point3D point2New = point2DOnPlane2.TransformLocalToGlobal(quaternion, placement);
            Point3D localYAxis = new Point3D(point1New, point2New);
            localYAxis = localYAxis.ConvertToUnitVector();
            return localYAxis;
        }

        /// <summary>
        /// Returns the element's local +Z in global coordinates, or -Z when clockwise is true, as a
        /// unit vector from the mapped origin to the rotated and shifted unit Z tip.
        /// </summary>
        private static Point3D FindVector3DZUnitVector(Quaternion quaternion, Point3D placement, bool clockwise)
        {
            Point2D point2DOnPlane1 = new Point2D(0, 0);
            Point3D newPoint1 = point2DOnPlane1.TransformLocalToGlobal(quaternion, placement);
            Point3D newEndPoint;
            if (!clockwise)
            {
                newEndPoint = new Point3D(0, 0, 1).TransformPoint(quaternion).Add(placement);
            }
            else
            {
                newEndPoint = new Point3D(0, 0, -1).TransformPoint(quaternion).Add(placement);
            }
            Point3D localZAxis = new Point3D(newPoint1, newEndPoint);
            localZAxis = localZAxis.ConvertToUnitVector();
            return localZAxis;
        }

        /// <summary>
        /// Linear interpolation along the segment, with x a distance from otherPoint1. Between
        /// (0,0,0) and (4,0,0), x = 1 gives (1,0,0); x is not clamped, so values beyond the length
        /// land past otherPoint2. Coincident ends give length 0, and double division then yields
        /// NaN or infinity rather than an exception.
        /// </summary>
        private static Point3D NewOtherPoint(double x, Point3D otherPoint1, Point3D otherPoint2)
        {
            double length = otherPoint1.LengthToPoint(otherPoint2);
            double resultX = otherPoint1.X + (x / length) * (otherPoint2.X - otherPoint1.X);
            double resultY = otherPoint1.Y + (x / length) * (otherPoint2.Y - otherPoint1.Y);
            double resultZ = otherPoint1.Z + (x / length) * (otherPoint2.Z - otherPoint1.Z);
            return new Point3D(resultX, resultY, resultZ);
        }
    }
}
