/*
 * Turns stored FEM bar results into reactions expressed in global axes. Each method finds the
 * bar's start point from the element placement and its end point by transforming the mark's edge
 * end point with the element quaternion. It then reads results along the bar axis from the bar
 * result repository and places each result at start plus unit direction times its Placement. Each
 * result is rotated by the quaternion, and force point loads located exactly at that node are
 * subtracted. GetResult and GetAllReactions take the load combination from the caller and the
 * point loads from the unit of work via IJoinLoads. The plane-based methods take the combination,
 * the plane and the point loads from the building selector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.Loads;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Loads;

namespace PrefabPrint.Services.Reactions
{
    public class GetBarReactions
    {
        private readonly Shell.BuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly IJoinLoads joinLoads;
        /// <summary>
        /// Absolute tolerance of 1e-6, used by the on-segment test in GetResult.
        /// </summary>
        private readonly double tolerance = Math.Pow(10, -6);

        public GetBarReactions(Shell.BuildingSelector buildingSelector, IUnitOfWork unitOfWork, IJoinLoads joinLoads)
        {
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.joinLoads = joinLoads;
        }

        /// <summary>
        /// Returns the single stored result whose Placement matches the distance from the bar start
        /// to location, or null. For a bar from (0,0,0) to (4,0,0) and location (2,0,0), the
        /// distance is 2, so a result with Placement 2.0000005 matches.
        /// </summary>
        public ILineResult GetResult(IElementDefinition<IBarLocationMark> bar, Point3D location, Guid loadCombinationGuid)
        {
            Point3D startPoint = bar.Element.Placement;
            Point3D endPoint = bar.Mark.Edge.GetEndPoint2D()
                .TransformLocalToGlobal(bar.Element.Quaternion, startPoint);

            Point3D unitLineSegment = new Point3D(startPoint, endPoint).ConvertToUnitVector();

            // A location off the bar segment yields null before any repository query is made.
            if (!LineSegment3D.NewLineSegment()
                .Point1(startPoint)
                .Point2(endPoint)
                .IsOnSegment(location, tolerance))
            {
                return null;
            }

            IEnumerable<ILineResult> reactionsAlongAxis = unitOfWork.BarResultRepository
                .GetBarReactionsAlongAxis(loadCombinationGuid, bar.Element.Guid);

            IEnumerable<IPointLoad> loads = unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(bar.Element.Guid);
            IEnumerable<IPointLoad> pointLoadsOnBar = joinLoads.PointLoads(loads, loadCombinationGuid);

            // Checked only after the point loads have been fetched; a null from the repository
            // gives a null result.
            if (reactionsAlongAxis == null)
            {
                return null;
            }

            foreach (ILineResult reaction in reactionsAlongAxis)
            {
                // Placement is treated as a distance along the bar from startPoint, and must agree
                // with the length of location minus start to within 1e-6.
                if (Math.Abs(reaction.Placement - new Point3D(location, startPoint).GetLength()) >
                    Math.Pow(10, -6))
                {
                    continue;
                }

                // The node's global position, not a direction: with start (1,0,0), unit (0,1,0)
                // and Placement 3, the position is (1,3,0).
                Point3D unitDirection = startPoint.DeepCopy()
                    .Add(unitLineSegment.DeepCopy()
                        .Scale(reaction.Placement));

                // Rotation is applied to the DeepCopy result, and that rotated object is what gets
                // returned.
                ILineResult lineResult = reaction.DeepCopy()
                    .Rotate(bar.Element.Quaternion);

                // Point loads are subtracted only when the node differs from endPoint according to
                // Point3D.Equals; at the end node the result is returned as stored and rotated.
                if (!unitDirection.Equals(endPoint))
                {
                    RemovePointLoadsFromLineResult(lineResult, unitDirection, pointLoadsOnBar);
                }

                return lineResult;
            }

            return null;
        }


        /// <summary>
        /// Same pipeline as GetResult, but every result along the axis is kept. When the repository
        /// returns null, the result is an empty list.
        /// </summary>
        public IEnumerable<ILineResult> GetAllReactions(IElementDefinition<IBarLocationMark> bar,
            Guid loadCombinationGuid)
        {
            var reactions = new List<ILineResult>();

            Point3D startPoint = bar.Element.Placement;
            Point3D endPoint = bar.Mark.Edge.GetEndPoint2D()
                .TransformLocalToGlobal(bar.Element.Quaternion, startPoint);

            Point3D unitLineSegment = new Point3D(startPoint, endPoint).ConvertToUnitVector();

            IEnumerable<ILineResult> reactionsAlongAxis = unitOfWork.BarResultRepository
                .GetBarReactionsAlongAxis(loadCombinationGuid, bar.Element.Guid);

            IEnumerable<IPointLoad> loads = unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(bar.Element.Guid);
            // Materialised because RemovePointLoadsFromLineResult enumerates this sequence once
            // for each reaction.
            var pointLoadsOnBar = joinLoads.PointLoads(loads, loadCombinationGuid).ToList();

            if (reactionsAlongAxis == null)
            {
                return reactions;
            }

            foreach (ILineResult reaction in reactionsAlongAxis)
            {
                Point3D unitDirection = startPoint.DeepCopy()
                    .Add(unitLineSegment.DeepCopy()
                        .Scale(reaction.Placement));

                ILineResult lineResult = reaction.DeepCopy()
                    .Rotate(bar.Element.Quaternion);

                if (!unitDirection.Equals(endPoint))
                {
                    RemovePointLoadsFromLineResult(lineResult, unitDirection, pointLoadsOnBar);
                }

                reactions.Add(lineResult);
            }

            return reactions;
        }

        /// <summary>
        /// Takes the load combination and point loads from buildingSelector and keeps only results
        /// that CheckIfReaction reports as non-zero after point loads are removed.
        /// </summary>
        private IEnumerable<ILineResult> CreateBarReactions(IElementDefinition<IBarLocationMark> bar, Guid loadCombinationGuid)
        {
            var barsOnPlaneReactions = new List<ILineResult>();

            Point3D startPoint = bar.Element.Placement;
            Point3D endPoint = bar.Mark.Edge.GetEndPoint2D()
                .TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement);

            Point3D unitLineSegment = new Point3D(startPoint, endPoint).ConvertToUnitVector();

            IEnumerable<ILineResult> reactionsAlongAxis = buildingSelector.UnitOfWork.BarResultRepository
                .GetBarReactionsAlongAxis(buildingSelector.Loads.Get.LoadCombination().Guid, bar.Element.Guid);

            // A null repository result gives an empty list rather than null.
            if (reactionsAlongAxis == null)
            {
                return new List<ILineResult>();
            }

            var pointLoadsOnBar = buildingSelector.Loads.Get.PointLoads(bar.Element.Guid).ToList();

            foreach (ILineResult reaction in reactionsAlongAxis)
            {
                Point3D unitDirection = startPoint.DeepCopy()
                    .Add(unitLineSegment.DeepCopy()
                        .Scale(reaction.Placement));

                ILineResult lineResult = reaction.DeepCopy()
                    .Rotate(bar.Element.Quaternion);

                if (!unitDirection.Equals(endPoint))
                {
                    RemovePointLoadsFromLineResult(lineResult, unitDirection, pointLoadsOnBar);
                }

                if (CheckIfReaction(lineResult))
                {
                    barsOnPlaneReactions.Add(lineResult);
                }
            }

            return barsOnPlaneReactions;
        }

        /// <summary>
        /// Maps every bar that intersects the selector's plane to its reaction there, drops bars
        /// with no result, and materialises the list.
        /// </summary>
        public IEnumerable<ILineResult> GetBarsIntersectingOnPlaneReactions()
        {
            return buildingSelector.Bars().GetAllBarsIntersectingSetPlane()
                .Select<IElementDefinition<IBarLocationMark>, ILineResult>(GetBarIntersectingOnPlaneReaction)
                .Where(reaction => reaction != null)
                .ToList();
        }

        /// <summary>
        /// Reads the repository result at the bar's intersection with the selector's plane, rotates
        /// it, removes point loads at that node and returns a sign-switched copy, or null when
        /// there is no result.
        /// </summary>
        public ILineResult GetBarIntersectingOnPlaneReaction(IElementDefinition<IBarLocationMark> bar)
        {
            Point3D startPoint = bar.Element.Placement;
            Point3D endPoint = bar.Mark.Edge.GetEndPoint2D()
                .TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement);

            Point3D unitLineSegment = new Point3D(startPoint, endPoint).ConvertToUnitVector();

            ILineResult reaction = buildingSelector.UnitOfWork.BarResultRepository.GetBarReactionAtPlaneIntersection(
                buildingSelector.Loads.Get.LoadCombination().Guid,
                bar,
                buildingSelector.Location.Get.Plane());

            if (reaction == null)
            {
                return null;
            }

            var pointLoadsOnBar = buildingSelector.Loads.Get.PointLoads(bar.Element.Guid).ToList();
            Point3D unitDirection = startPoint.DeepCopy()
                .Add(unitLineSegment.DeepCopy()
                    .Scale(reaction.Placement));

            // Rotate is applied to the object the repository returned, with no DeepCopy first,
            // unlike the other methods.
            reaction.Rotate(bar.Element.Quaternion);
            // Unlike the along-axis methods, point loads are removed here without comparing the
            // node to endPoint.
            RemovePointLoadsFromLineResult(reaction, unitDirection, pointLoadsOnBar);

            return reaction.DeepCopy().SwitchSign();
        }

        /// <summary>
        /// Variant of CreateBarReactions that appends non-zero results to the caller's collection.
        /// It adds nothing when the repository returns null.
        /// </summary>
        private void CreateBarReactions(IElementDefinition<IBarLocationMark> bar,
            ICollection<ILineResult> barsOnPlaneReactions)
        {
            Point3D startPoint = bar.Element.Placement;
            Point3D endPoint = bar.Mark.Edge.GetEndPoint2D()
                .TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement);

            Point3D unitLineSegment = new Point3D(startPoint, endPoint).ConvertToUnitVector();

            IEnumerable<ILineResult> reactionsAlongAxis = buildingSelector.UnitOfWork.BarResultRepository
                .GetBarReactionsAlongAxis(
                    buildingSelector.Loads.Get.LoadCombination().Guid, bar.Element.Guid);

            if (reactionsAlongAxis == null)
            {
                return;
            }

            var pointLoadsOnBar = buildingSelector.Loads.Get.PointLoads(bar.Element.Guid).ToList();

            foreach (ILineResult reaction in reactionsAlongAxis)
            {
                Point3D unitDirection = startPoint.DeepCopy()
                    .Add(unitLineSegment.DeepCopy()
                        .Scale(reaction.Placement));

                ILineResult lineResult = reaction.DeepCopy()
                    .Rotate(bar.Element.Quaternion);

                if (!unitDirection.Equals(endPoint))
                {
                    RemovePointLoadsFromLineResult(lineResult, unitDirection, pointLoadsOnBar);
                }

                if (CheckIfReaction(lineResult))
                {
                    barsOnPlaneReactions.Add(lineResult);
                }
            }
        }


        /// <summary>
        /// Subtracts the resultant vector of every Force-type point load placed exactly at
        /// nodeLocation from the result's Force; Moment is untouched and other load types are
        /// ignored. Several loads at one node are all subtracted: a force of (0,0,-10) with loads
        /// (0,0,-3) and (0,0,-1) becomes (0,0,-6).
        /// </summary>
        private static void RemovePointLoadsFromLineResult(ILineResult lineResult, Point3D nodeLocation,
            IEnumerable<IPointLoad> pointLoadsOnBar)
        {
            foreach (IPointLoad pointLoad in pointLoadsOnBar)
            {
                if (!nodeLocation.Equals(pointLoad.Placement))
                {
                    continue;
                }

                Point3D vector = pointLoad.GetResultantVector();

                if (pointLoad.LoadType == LoadType.Force)
                {
                    lineResult.Force.Subtract(vector);
                }
            }
        }

        /// <summary>
        /// True when the node lies inside the 3D bounding box of any bar on the plane.
        /// </summary>
        private bool CheckIfConnectedToBarOnPlane(Point3D nodeLocation)
        {
            return buildingSelector.Bars().GetAllBarsOnPlane().Any(x => x.GetBoundingBox3D().IsPointInside(nodeLocation));
        }

        /// <summary>
        /// Adds into lineResult, component by component for force and moment, the sign-switched
        /// plane reaction of each intersecting bar whose line passes through the node and whose
        /// plane intersection point equals the node.
        /// </summary>
        private void RemoveIntersectingBarReactions(ILineResult lineResult, Point3D nodeLocation)
        {
            foreach (IElementDefinition<IBarLocationMark> bar in buildingSelector.Bars().GetAllBarsIntersectingSetPlane())
            {
                if (!bar.GetBoundingBox3D().Get3DLineSegment().IsOnSegment(nodeLocation, 6))
                {
                    continue;
                }

                Point3D intersectingPointOnPlane = buildingSelector.Location.Get.Plane()
                    .GetIntersectingPointOnPlaneBetweenPoints(
                        bar.Element.Placement,
                        bar.Mark.Edge.Points.Last()
                            .TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement));

                // Bars with no intersection point, or whose intersection is elsewhere, contribute
                // nothing.
                if (intersectingPointOnPlane == null || !nodeLocation.Equals(intersectingPointOnPlane))
                {
                    continue;
                }

                ILineResult intersectingBarReaction = GetBarIntersectingOnPlaneReaction(bar);

                if (intersectingBarReaction == null)
                {
                    continue;
                }

                lineResult.Force.X += intersectingBarReaction.Force.X;
                lineResult.Force.Y += intersectingBarReaction.Force.Y;
                lineResult.Force.Z += intersectingBarReaction.Force.Z;

                lineResult.Moment.X += intersectingBarReaction.Moment.X;
                lineResult.Moment.Y += intersectingBarReaction.Moment.Y;
                lineResult.Moment.Z += intersectingBarReaction.Moment.Z;
            }
        }

        /// <summary>
        /// A result counts as a reaction unless IsZero(1) reports it as zero.
        /// </summary>
        private static bool CheckIfReaction(ILineResult lineResult)
        {
            return !lineResult.IsZero(1);
        }

        /// <summary>
        /// Returns false when there are no FEM shell marks. Otherwise the node is projected to 2D
        /// with the building quaternion, and each shell whose bounding box holds the node is tested
        /// with the node offset by that element's 2D placement. The result is true only if that
        /// local point is on an edge that also has an edge connection.
        /// </summary>
        private bool CheckIfPointIsOnEdgeConnection(Point3D nodeLocation)
        {
            if (!buildingSelector.Shells().GetFEMMarks().Any())
            {
                return false;
            }

            Point2D placement2D = nodeLocation.DeepCopy().TransformToPoint2D(buildingSelector.Get.Quaternion());

            foreach (IElementDefinition<ICoverMark> elementDefinition in buildingSelector.Shells().GetFEMMarks()
                .Where(X => X.GetBoundingBox3D().IsPointInside(nodeLocation)))
            {
                Point2D localNodeLocation = placement2D.DeepCopy().Subtract(elementDefinition.Element.GetPlacement2D());

                if (elementDefinition.Mark.Geometry.IsPointOnEdge(localNodeLocation)
                    && elementDefinition.Mark.Geometry.IsPointOnEdgeWithEdgeConnection(localNodeLocation))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
