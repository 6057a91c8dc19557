/*
 * Reads reaction results: line results for bars on or crossing a plane, 2D edge connection
 * reactions for shells split into normal and shear parts, and bar-shell results.
 */
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.FEMResult;
using Domain.Rotation2D.Loads.Line;
using Domain.Rotation2D.Reactions;
using Domain.Services.Element;
using Domain.Models.Dimension.Mark.Bars;
using System.Collections.Generic;

namespace Domain.Services.Selector.Reactions
{
    public interface IGetReactionsBuilder : IFluentInterface
    {
        #region Bar
        IEnumerable<ILineResult> GetBarsOnPlaneReactions();
        /// <summary>
        /// A bar lying on the plane yields a sequence of line results.
        /// </summary>
        IEnumerable<ILineResult> GetBarOnPlaneReactions(IElementDefinition<IBarLocationMark> bar);

        IEnumerable<ILineResult> GetBarsIntersectingOnPlaneReactions();
        /// <summary>
        /// A bar crossing the plane yields a single line result.
        /// </summary>
        ILineResult GetBarIntersectingOnPlaneReaction(IElementDefinition<IBarLocationMark> bar);
        #endregion

        #region Shell
        IEnumerable<ReactionShearLoad2D> GetShearEdgeConnectionReactions();
        IEnumerable<ReactionSegment2D> GetNormalAndShearEdgeConnectionReaction();
        IEnumerable<ReactionNormalLoad2D> GetAllNormalEdgeConnectionReactions();
        IEnumerable<ReactionShearLoad2D> GetAllShearEdgeConnectionReactions();
        /// <summary>
        /// The OtherPlanes variants return plain 2D load types instead of reaction types.
        /// </summary>
        IEnumerable<LoadParallelToLine2D> GetAllShearEdgeConnectionReactionsOtherPlanes();
        IEnumerable<NormalLineLoad2D> GetAllNormalEdgeConnectionReactionsOtherPlanes();
        #endregion

        IEnumerable<IBarShellResult> GetAllBarShellResults(); 
    }
}
