/*
 * Gathers edge-connection reaction line loads from every shell FEM element for the current load
 * combination and sorts them into shear and normal lists. ConvertEdgeConnectionReactions must run
 * before the getters, which otherwise return null. It clears the lists and walks each element's
 * contours, giving every connected edge an index: outer contour first, then holes. It fetches that
 * edge's dimension result and turns force distributions above a small threshold into shear loads
 * (X) or normal loads (Y). The lists then feed CombinedLoad, whose combined and shear outputs are
 * stored sorted by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Common.Geometry;

using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Rotation2D.Reactions;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Settings;
using Domain.UnitOfWork;

using PrefabPrint.ExtensionMethods;
using PrefabPrint.Print.Tables.EdgeConnections;
using PrefabPrint.Services.Loads.Builder.Line;
using PrefabPrint.Services.Reactions;

namespace PrefabPrint.Services.Reactions
{
    public class GetEdgeConnection2DLineLoads
    {
        #region Private Fields

        private readonly IUnitOfWork unitOfWork;

        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager;
        private readonly IDecimalSettings decimalSettings;

        #region Load
        private readonly JoinLineLoads2D<ReactionShearLoad2D> shearJoinLineLoads2D;
        private readonly JoinLineLoads2D<ReactionNormalLoad2D> normalJoinLineLoads2D;
        #endregion
        private readonly SelectEdgeConnection selectEdgeConnection;
        private readonly IBuildingSelector buildingSelector;

        /// <summary>
        /// These two hold the sorted output of CombinedLoad, while the two lists below hold the raw
        /// per-edge loads collected before combining.
        /// </summary>
        private IEnumerable<ReactionSegment2D> normalAndShearEdgeConnectionReaction;
        private IEnumerable<ReactionShearLoad2D> shearEdgeConnectionReactions;
        private List<ReactionNormalLoad2D> allNormalEdgeConnectionReaction;
        private List<ReactionShearLoad2D> allShearEdgeConnectionReactions;

        #endregion

        #region Public Constructors

        public GetEdgeConnection2DLineLoads(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IDesignEdgeConnectionManager designEdgeConnectionManager,
            IDecimalSettings decimalSettings,
            JoinLineLoads2D<ReactionShearLoad2D> shearJoinLineLoads2D, JoinLineLoads2D<ReactionNormalLoad2D> normalJoinLineLoads2D, SelectEdgeConnection selectEdgeConnection)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.decimalSettings = decimalSettings;

            this.shearJoinLineLoads2D = shearJoinLineLoads2D;
            this.normalJoinLineLoads2D = normalJoinLineLoads2D;

            this.selectEdgeConnection = selectEdgeConnection;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Fluent entry point that returns this so getters can be chained. Each call rebuilds all
        /// four result fields from the repositories.
        /// </summary>
        public GetEdgeConnection2DLineLoads ConvertEdgeConnectionReactions()
        {
            // Fresh lists keep a repeated call from adding to loads gathered by an earlier one.
            allNormalEdgeConnectionReaction = new List<ReactionNormalLoad2D>();
            allShearEdgeConnectionReactions = new List<ReactionShearLoad2D>();

            GetEdgeConnectionReactions();

            var an = new CombinedLoad(this.allNormalEdgeConnectionReaction, this.allShearEdgeConnectionReactions, 2);

            // Combined segments are ordered by start X, then start Y.
            normalAndShearEdgeConnectionReaction = an.GetCombinedForces()
                .OrderBy(x => x.GetStartPoint().X).ThenBy(x => x.GetStartPoint().Y);

            // Shear segments are ordered by start X, then by end-point Y rather than start Y.
            shearEdgeConnectionReactions = an.GetShearForces()
                .OrderBy(x => x.GetStartPoint().X).ThenBy(x => x.GetEndPoint().Y);

            return this;
        }

        public IEnumerable<ReactionSegment2D> GetNormalAndShearEdgeConnectionReaction() => this.normalAndShearEdgeConnectionReaction;
        public IEnumerable<ReactionShearLoad2D> GetShearEdgeConnectionReactions() => this.shearEdgeConnectionReactions;
        public IEnumerable<ReactionNormalLoad2D> GetAllNormalEdgeConnectionReactions() => this.allNormalEdgeConnectionReaction;
        public IEnumerable<ReactionShearLoad2D> GetAllShearEdgeConnectionReactions() => this.allShearEdgeConnectionReactions;

        #endregion Public Methods

        #region Private Methods

        private void GetEdgeConnectionReactions()
        {

            foreach (IElementDefinition<ICoverMark> element in buildingSelector.Shells().GetFEMMarks())
            {
                this.GetElementEdgeConnectionReactions(element);
            }
        }

        /// <summary>
        /// Merges the collected shear loads with the shear joiner, then filters them through
        /// SelectEdgeConnection for the current building selection.
        /// </summary>
        private List<ReactionShearLoad2D> JoinShearReactions()
        {
            var reactionsShear = shearJoinLineLoads2D.Join(allShearEdgeConnectionReactions);
            return selectEdgeConnection.GetReactions(reactionsShear.ToList(), buildingSelector);
        }

        private List<ReactionNormalLoad2D> JoinNormalReactions()
        {
            var reactionsNormal = normalJoinLineLoads2D.Join(allNormalEdgeConnectionReaction);
            return selectEdgeConnection.GetReactions(reactionsNormal.ToList(), buildingSelector);
        }

        /// <summary>
        /// Offsets the DeepCopy of the mark's local geometry by the element's 2D placement, giving
        /// the outline in plane coordinates.
        /// </summary>
        private static IGeometry GetElement2DGeometry(IElementDefinition<ICoverMark> element)
        {
            Point2D elementLocation = element.Element.GetPlacement2D();
            return element.Mark.Geometry.DeepCopy().Add(elementLocation);
        }

        /// <summary>
        /// Edge-connection indices run across the whole element. The outer contour starts at 0, and
        /// each hole starts at the running total of NumberOfEdgeConnections of the contours before
        /// it. For example, an outer contour with 3 connections and holes with 2 and 1 use 0–2, 3–4
        /// and 5.
        /// </summary>
        private void GetElementEdgeConnectionReactions(IElementDefinition<ICoverMark> element)
        {
            IGeometry elementGeometry = GetElement2DGeometry(element);

            int edgeConnection = 0;

            this.GetContoursLineReactions(element, elementGeometry.OuterGeometry, edgeConnection);

            edgeConnection = elementGeometry.OuterGeometry.NumberOfEdgeConnections();

            foreach (IContour holes in elementGeometry.Holes)
            {
                this.GetContoursLineReactions(element, holes, edgeConnection);
                edgeConnection += holes.NumberOfEdgeConnections();
            }
        }


        /// <summary>
        /// The index advances only for edges that have a connection type. Edges with Guid.Empty are
        /// skipped without using one, and an edge whose result is missing still uses its index. The
        /// index together with the load combination and element guid identifies the stored
        /// dimension result.
        /// </summary>
        private void GetContoursLineReactions(IElementDefinition<ICoverMark> element, IContour contour, int numberOfEdgeConnections)
        {
            int edgeConnection = numberOfEdgeConnections;

            foreach (IEdge edge in contour.Edges)
            {
                if (edge.EdgeConnectionType == Guid.Empty)
                {
                    continue;
                }

                IDimensionResult result = unitOfWork.DimensionResultRepository.
                    GetDimensionResult(
                        buildingSelector.Loads.Get.LoadCombination().Guid,
                        element.Element.Guid, edgeConnection);

                if (result != null)
                {
                    this.GetEdgeConnectionsLineReaction(edge, result, contour.Clockwise(), element);
                }

                edgeConnection++;
            }
        }

        /// <summary>
        /// X distributions become shear loads and Y distributions become normal loads. The normal
        /// load also receives the contour winding so it can be oriented. Both carry an
        /// ElementEdgeSelector built from the result's LineIndex.
        /// </summary>
        private void GetEdgeConnectionsLineReaction(IEdge edge, IDimensionResult dimResult, bool clockwise, IElementDefinition<ICoverMark> element)
        {
            if (dimResult == null)
            {
                return;
            }

            var elementGuid = element.Element.Guid;

            foreach (ILineDistribution force in dimResult.ForceDistribution.X)
            {
                // A segment is kept if either end value exceeds 0.005 in magnitude. For example,
                // y1 = 0, y2 = 0.01 is kept, while y1 = 0.004, y2 = −0.003 is dropped.
                if (Math.Abs(force.y1) > 0.005 || Math.Abs(force.y2) > 0.005)
                {
                    allShearEdgeConnectionReactions.Add(new ReactionShearLoad2D(
                        unitOfWork,
                        decimalSettings,
                        designEdgeConnectionManager,
                        buildingSelector.Loads.Get.LoadCombination().Guid,
                        edge,
                        force,
                        new ElementEdgeSelector(unitOfWork, elementGuid, edge.EdgeConnectionType, dimResult.LineIndex), element));
                }
            }

            foreach (ILineDistribution force in dimResult.ForceDistribution.Y)
            {
                if (Math.Abs(force.y1) > 0.005 || Math.Abs(force.y2) > 0.005)
                {
                    allNormalEdgeConnectionReaction.Add(new ReactionNormalLoad2D(
                        buildingSelector.Loads.Get.LoadCombination().Guid,
                        edge,
                        force,
                        clockwise,
                        new ElementEdgeSelector(unitOfWork, elementGuid, edge.EdgeConnectionType, dimResult.LineIndex), element));
                }
            }
        }


        #endregion
    }
}
