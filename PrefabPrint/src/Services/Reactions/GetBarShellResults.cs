/*
 * Finds where bars meet shells and builds one force and moment result per bar, shell, meeting
 * point and load combination. Select joins these computed results with stored results for the
 * given point-connection GUIDs whose Point is null. For each shell and bar, the bar is turned into
 * a 3D segment and then handled one of two ways. If the segment crosses the shell, the crossing
 * point is used. Otherwise a bar end that lies on the shell's outer edge is used. Each result
 * holds the bar reaction from barReactions with its sign switched, tagged with the shell, bar,
 * point and load combination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Math = System.Math;

namespace PrefabPrint.Services.Reactions
{
 
    public class GetBarShellResults
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly GetBarReactions barReactions;
        private readonly BarShellResultMerger barShellResultMerger;

        public GetBarShellResults(IUnitOfWork unitOfWork
            , IElementJoinedMarkService elementJoinedMarkService
            , GetBarReactions barReactions
            , BarShellResultMerger barShellResultMerger)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.barReactions = barReactions;
            this.barShellResultMerger = barShellResultMerger;
        }

        /// <summary>
        /// Finds bar results on the given shells
        /// </summary>
        public List<IBarShellResult> Select(IEnumerable<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> shells
            , IEnumerable<Guid> connectedToPointConnection
            , IEnumerable<Guid> loadCombinationGuids)
        {
            // The shells are listed once here because the sequence is enumerated again inside the
            // loop.
            List<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> shellsList = shells.ToList();
            List<IBarShellResult> results = GetBarResultsNotConnectedWithPointConnection(shellsList, loadCombinationGuids);
            // Only stored results with no point are kept from the repository; they are appended
            // unchanged after the computed ones.
            List<IBarShellResult> pointConnections = unitOfWork.BarShellResultRepository.GetAllConnectedToShells(connectedToPointConnection).Where(x => x.Point == null).ToList();
            results.AddRange(pointConnections);
            return results;
        }

        public List<IBarShellResult> GetBarResultsNotConnectedWithPointConnection(IEnumerable<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> shells, IEnumerable<Guid> loadCombinationGuids)
        {
            List<IBarShellResult> results = new List<IBarShellResult>();
            // The bar list and load combination list are materialised once because both are reused
            // for every shell.
            List<IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark>> allBars = elementJoinedMarkService.GetAllBarElementsExceptRebars().ToList();
            var loadCombinationGuidList = loadCombinationGuids.ToList();

            foreach (IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark> shell in shells)
            {
                foreach (IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar in allBars.Where(x => shell.IsBoxIntersecting(shell.GetBoundingBox3D())))
                {
                    // The segment runs from the bar's placement to its mark's edge end point,
                    // rotated by the element quaternion and moved relative to the placement.
                    Point3D start = bar.Element.Placement;
                    Point3D end = bar.Mark.Edge.GetEndPoint2D().TransformLocalToGlobal(bar.Element.Quaternion, start);
                    LineSegment3D lineSegment = LineSegment3D.NewLineSegment().Point1(start).Point2(end);

                    // Case one: the bar passes through the shell. The intersection is computed
                    // with a tolerance of 10^-6.
                    if(shell.IsIntersectingElement(lineSegment))
                    {
                        Point3D intersectionPoint = shell.GetIntersectingPoint(lineSegment.GetLine(), Math.Pow(10, -6));
                        if (intersectionPoint == null) continue;
                        Point2D intersectionPointLocal = shell.Get2DLocation(intersectionPoint);
                        // The crossing is skipped if it is not on the shell's FEM geometry, or if
                        // any stored point connection already holds this exact point, so such
                        // points are not counted twice.
                        if (!shell.Mark.Geometry.IsConnectedToFEMGeometry(intersectionPointLocal) || Exist(intersectionPoint)) continue;
                        // Bars that meet a shell edge carrying a stiff edge connection are logged
                        // and skipped rather than given a result.
                        if (IsOnStiffEdgeConnection(shell.Mark.Geometry, intersectionPointLocal))
                        {
                            IoC.Logger.Warn($"Bar {bar.Element.Name} is on shell {shell.Element.Name} edge connection.");
                            continue;
                        };
                        foreach (Guid loadCombinationGuid in loadCombinationGuidList)
                        {
                            // SwitchSign flips the bar reaction, so the stored values point the
                            // opposite way from what GetResult returns.
                            ILineResult result = barReactions.GetResult(bar, intersectionPoint, loadCombinationGuid).SwitchSign();
                            Point3D force = result.Force.GetVector3D();
                            Point3D moment = result.Moment.GetVector3D();
                            IBarShellResult barShellResult = new BarShellResult{
                                LoadCombinationGuid = loadCombinationGuid,
                                Force = new Force {X = force.X, Y = force.Y, Z = force.Z},
                                Moment = new Force {X = moment.X, Y = moment.Y, Z = moment.Z},
                                ShellGuid = shell.Element.Guid,
                                BarGuids = new List<Guid>{bar.Element.Guid},
                                Point = intersectionPoint
                            };
                            results.Add(barShellResult);
                        }
                        // This continue keeps a crossing bar from also being handled by the
                        // bar-end case below.
                        continue;
                    }

                    // Case two: the bar does not cross the shell, and at least one of its ends
                    // must lie on the shell element.
                    if(!shell.IsPointOnElement(lineSegment.Point1) && !shell.IsPointOnElement(lineSegment.Point2)) continue;
                    LineSegment2D lineSegmentOnPlane = shell.TransformGlobalToLocal(lineSegment);
                    // The segment is moved into the shell's 2D local frame so the shell geometry's
                    // edge tests can pick the connecting end.
                    Point2D intersectionPoint2D = GetInPlaneConnectionPoint(shell.Mark.Geometry, lineSegmentOnPlane);
                    if (intersectionPoint2D == null) continue;
                    Point3D intersectionPoint3D = shell.TransformLocalToGlobal(intersectionPoint2D);
                    foreach (Guid loadCombinationGuid in loadCombinationGuidList)
                    {
                        ILineResult result = barReactions.GetResult(bar, intersectionPoint3D, loadCombinationGuid).SwitchSign();
                        if(result == null) continue;
                        Point3D force = result.Force.GetVector3D();
                        Point3D moment = result.Moment.GetVector3D();
                        IBarShellResult barShellResult = new BarShellResult{
                            LoadCombinationGuid = loadCombinationGuid,
                            Force = new Force {X = force.X, Y = force.Y, Z = force.Z},
                            Moment = new Force {X = moment.X, Y = moment.Y, Z = moment.Z},
                            ShellGuid = shell.Element.Guid,
                            BarGuids = new List<Guid>{bar.Element.Guid},
                            Point = intersectionPoint3D
                        };
                        results.Add(barShellResult);
                    }
                }
               
            }
            return results;
        }

        private bool Exist(Point3D point)
        {
            // Looks through every point connection and every point in each one on each call, so
            // this costs work for every crossing.
            return unitOfWork.PointConnectionRepository.GetAll().Any(pointConnection => pointConnection.Points.Any(point3D => point3D.Equals(point)));
        }

        /// <summary>
        /// Returns true when the point lies on an edge that has an edge connection whose stiffness
        /// is not free. Edges whose connection type resolves to nothing in the repository are
        /// ignored.
        /// </summary>
        private bool IsOnStiffEdgeConnection(Domain.Models.Dimension.GeometryParts.IGeometry geometry, Point2D intersectionPoint)
        {
            foreach (IEdge edge in geometry.GetAllEdges())
            {
                if (!edge.IsPointOnEdgeWithEdgeConnection(intersectionPoint)) continue;
                Domain.Models.Dimension.EdgeConnection.IEdgeConnection edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
                if(edgeConnection == null) continue;
                if (!edgeConnection.Stiffnesses.IsFree())
                {
                    return true;
                }
            }
            return false;
        }

        private Point2D GetInPlaneConnectionPoint(IGeometry geometry, LineSegment2D lineSegment)
        {
            // If either end lies strictly inside the geometry, the bar reaches into the shell
            // instead of ending on its rim, and no point is returned.
            if (geometry.PointIsInsideNotOnOuterGeometryEdge(lineSegment.Point1) || geometry.PointIsInsideNotOnOuterGeometryEdge(lineSegment.Point2)) return null;
            Point2D connectionPoint = null;

            if (geometry.GetEdgesWhichPointIsOn(lineSegment.Point1).Any())
            {
                connectionPoint = lineSegment.Point1;
            }
            // When both ends lie on edges, Point2 is checked last and wins.
            if (geometry.GetEdgesWhichPointIsOn(lineSegment.Point2).Any())
            {
                connectionPoint = lineSegment.Point2;
            }
            
            if (connectionPoint == null) return null;
            // The chosen end is returned only if it is connected to the FEM geometry; otherwise
            // the result is null and the bar is skipped.
            return geometry.IsConnectedToFEMGeometry(connectionPoint) ? connectionPoint : null;
     
        }

    }
}
