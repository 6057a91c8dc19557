/*
 * Serves IGetReactionsBuilder mostly by reading reaction and load data already stored on
 * BuildingSelector's ReactionInformationObject and LoadInformationObject. Bar-shell results are
 * filtered to the current load combination and plane. The bar-on-plane methods return empty
 * collections, or null for the single-bar case. Private helpers work on bar line results: they
 * place each result along the bar axis, rotate it to global, add point-load forces at that node,
 * and drop near-zero results. Other helpers test whether a node is on a connected shell edge or
 * add up reactions of bars crossing the plane at that node.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Common.Geometry;

using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Rotation2D.Loads.Line;
using Domain.Rotation2D.Reactions;
using Domain.Services.Element;
using Domain.Services.Selector.Reactions;

using PrefabPrint.Services.Shell;

namespace PrefabPrint.Services.Reactions
{
    public class GetReactionsBuilder : IGetReactionsBuilder
    {
        private readonly BuildingSelector buildingSelector;

        public GetReactionsBuilder(BuildingSelector buildingSelector)
        {
            this.buildingSelector = buildingSelector;
        }

        public IEnumerable<ILineResult> GetBarsOnPlaneReactions()
        {
            List<ILineResult> barsOnPlaneReactions = new List<ILineResult>();

            return barsOnPlaneReactions;
        }

        public IEnumerable<ILineResult> GetBarOnPlaneReactions(IElementDefinition<IBarLocationMark> bar)
        {
            List<ILineResult> barsOnPlaneReactions = new List<ILineResult>();

            return barsOnPlaneReactions;
        }

        public IEnumerable<ILineResult> GetBarsIntersectingOnPlaneReactions()
        {
            return new List<ILineResult>();
        }

        public ILineResult GetBarIntersectingOnPlaneReaction(IElementDefinition<IBarLocationMark> bar)
        {
            return null;
        }

        public IEnumerable<ReactionShearLoad2D> GetShearEdgeConnectionReactions() => buildingSelector.ReactionInformationObject.ShearEdgeConnectionReactions;
        public IEnumerable<ReactionSegment2D> GetNormalAndShearEdgeConnectionReaction() => buildingSelector.ReactionInformationObject.NormalAndShearEdgeConnectionReaction;
        public IEnumerable<ReactionNormalLoad2D> GetAllNormalEdgeConnectionReactions() => buildingSelector.ReactionInformationObject.AllNormalEdgeConnectionReaction;
        public IEnumerable<ReactionShearLoad2D> GetAllShearEdgeConnectionReactions() => buildingSelector.ReactionInformationObject.AllShearEdgeConnectionReactions;

        public IEnumerable<LoadParallelToLine2D> GetAllShearEdgeConnectionReactionsOtherPlanes() => buildingSelector.LoadInformationObject.LineLoads2DParallelToAxisOtherPlanes;

        public IEnumerable<NormalLineLoad2D> GetAllNormalEdgeConnectionReactionsOtherPlanes() => buildingSelector.LoadInformationObject.LineLoads2DNormalToAxisOtherPlanes;

        /// <summary>
        /// Only gets results in the plane
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IBarShellResult> GetAllBarShellResults()
        {
            // The load-combination guid is read once at call time, while the plane and repository
            // lookups in the Where run lazily on each enumeration.
            var loadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid;

            // A result is kept when its load combination matches and the first point of its point
            // connection lies on the plane within tolerance 5. First throws if that connection has
            // no points, and a missing connection passes null to IsPointOnPlane.
            return buildingSelector.ReactionInformationObject.BarShellResults
                .Where(x => x.LoadCombinationGuid == loadCombinationGuid)
                .Where(x => buildingSelector.Get.Plane().IsPointOnPlane(buildingSelector.UnitOfWork.PointConnectionRepository.Get(x.PointConnectionGuid)?.Points.First(), 5));
        }

        #region Private Methods

        /// <summary>
        /// Each bar result's Placement is treated as a distance along the bar from its placement
        /// toward its transformed end point. For example, placement (0,0,0), end (4,0,0) and
        /// Placement 2.5 give node (2.5,0,0). The result is copied and rotated by the bar
        /// quaternion. A null repository answer adds nothing, and results that are zero within
        /// tolerance 1 are not added.
        /// </summary>
        private void CreateBarReactions(IElementDefinition<IBarLocationMark> bar, ICollection<ILineResult> barsOnPlaneReactions)
        {
            Point3D placement = bar.Element.Placement;
            Point3D endPoint = bar.Mark.Edge.GetEndPoint2D().TransformLocalToGlobal(bar.Element.Quaternion,
                bar.Element.Placement);

            Point3D unitVector = new Point3D(placement, endPoint).ConvertToUnitVector();

            IEnumerable<ILineResult> barReactions = buildingSelector.UnitOfWork.BarResultRepository.GetBarReactionsAlongAxis(buildingSelector.Loads.Get.LoadCombination().Guid, bar.Element.Guid);

            if (barReactions == null)
            {
                return;
            }

            List<IPointLoad> pointLoadsOnBar = buildingSelector.Loads.Get.PointLoads(bar.Element.Guid).ToList();

            foreach (ILineResult barReaction in barReactions)
            {
                var nodeLocation = placement.DeepCopy().Add(unitVector.DeepCopy().Scale(barReaction.Placement));

                ILineResult reaction = barReaction.DeepCopy().Rotate(bar.Element.Quaternion);

                // Point loads sitting at the bar's end point are left in that result and not added
                // in.
                if (!nodeLocation.Equals(endPoint))
                {
                    RemovePointLoadsFromLineResult(reaction, nodeLocation, pointLoadsOnBar);
                }

                if (!CheckIfReaction(reaction))
                {
                    continue;
                }

                barsOnPlaneReactions.Add(reaction);
            }
        }

        /// <summary>
        /// Only loads whose placement equals the node and whose LoadType is Force change the
        /// result. Their resultant vector is added to Force component by component, and other load
        /// types are ignored.
        /// </summary>
        private static void RemovePointLoadsFromLineResult(ILineResult lineResult, Point3D nodeLocation,
            IEnumerable<IPointLoad> pointLoadsOnBar)
        {
            foreach (IPointLoad load in pointLoadsOnBar)
            {
                if (!nodeLocation.Equals(load.Placement))
                {
                    continue;
                }

                var loadVector = load.GetResultantVector();

                if (load.LoadType == LoadType.Force)
                {
                    lineResult.Force.X += loadVector.X;
                    lineResult.Force.Y += loadVector.Y;
                    lineResult.Force.Z += loadVector.Z;
                }
            }
        }

        /// <summary>
        /// True when the node falls inside the 3D bounding box of any bar lying on the plane.
        /// </summary>
        private bool CheckIfConnectedToBarOnPlane(Point3D nodeLocation) => this.buildingSelector.Bars().GetAllBarsOnPlane()
                    .Any(x => x.GetBoundingBox3D().IsPointInside(nodeLocation));

        /// <summary>
        /// For each bar crossing the set plane whose bounding-box segment contains the node within
        /// tolerance 6, this finds where the bar crosses the plane, between its placement and its
        /// last edge point. Only when that point equals the node is the bar's reaction force and
        /// moment added. A missing intersection or a null reaction skips the bar.
        /// </summary>
        private void RemoveIntersectingBarReactions(ILineResult lineResult, Point3D nodeLocation)
        {
            foreach (IElementDefinition<IBarLocationMark> bar in this.buildingSelector.Bars().GetAllBarsIntersectingSetPlane())
            {
                if (!bar.GetBoundingBox3D().Get3DLineSegment().IsOnSegment(nodeLocation, 6))
                {
                    continue;
                }

                Point3D point = this.buildingSelector.Location.Get.Plane().GetIntersectingPointOnPlaneBetweenPoints(bar.Element.Placement,
                bar.Mark.Edge.Points.Last().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement));

                if (point == null)
                {
                    continue;
                }

                if (!nodeLocation.Equals(point))
                {
                    continue;
                }

                ILineResult reaction = this.GetBarIntersectingOnPlaneReaction(bar);

                if (reaction == null)
                {
                    continue;
                }

                lineResult.Force.X += reaction.Force.X;
                lineResult.Force.Y += reaction.Force.Y;
                lineResult.Force.Z += reaction.Force.Z;

                lineResult.Moment.X += reaction.Moment.X;
                lineResult.Moment.Y += reaction.Moment.Y;
                lineResult.Moment.Z += reaction.Moment.Z;
            }
        }

        private static bool CheckIfReaction(ILineResult lineResult) => !lineResult.IsZero(1);

        /// <summary>
        /// Returns false at once when there are no shell FEM marks. Otherwise the node is projected
        /// to 2D with the selector's quaternion. Each cover whose 3D box contains the node is
        /// tested in its local frame, found by subtracting the cover's 2D placement. The node must
        /// lie on an edge and on an edge that carries an edge connection.
        /// </summary>
        private bool CheckIfPointIsOnEdgeConnection(Point3D nodeLocation)
        {
            if (!this.buildingSelector.Shells().GetFEMMarks().Any())
            {
                return false;
            }

            Point2D point = nodeLocation.DeepCopy().TransformToPoint2D(buildingSelector.Get.Quaternion());

            foreach (var cover in this.buildingSelector.Shells().GetFEMMarks().Where(X => X.GetBoundingBox3D().IsPointInside(nodeLocation)))
            {

                Point2D localPosition = point.DeepCopy().Subtract(cover.Element.GetPlacement2D());

                if (cover.Mark.Geometry.IsPointOnEdge(localPosition) &&
                    cover.Mark.Geometry.IsPointOnEdgeWithEdgeConnection(localPosition))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion Private Methods
    }
}
