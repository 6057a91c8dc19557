/*
 * Holds the reactions and loads gathered for one element: edge connection reactions split into
 * normal and shear parts, reactions from other planes, loads on the plane and bar-shell results.
 * The four edge-connection setters keep only entries whose Location has positive length and store
 * a new list, while the getters return the live list. DeepCopy assigns through those setters, so
 * the copy is filtered again.
 */
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.FileManagement;
using Common.Interfaces.Common;
using Domain.Models.Dimension.BarShellResult;
using Domain.Rotation2D.Reactions;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Services.Selector;

internal class ReactionInformationObject : ICloneable<ReactionInformationObject>, IClear<ReactionInformationObject>
{
    private IList<ReactionSegment2D> normalAndShearEdgeConnectionReaction = new List<ReactionSegment2D>();

    /// <summary>
    /// Filtering happens only on assignment; items added through the getter's list skip the check.
    /// A null value throws, since Where rejects a null source, and an entry with NaN length is
    /// dropped, because 0.0 &lt; NaN is false.
    /// </summary>
    internal IList<ReactionSegment2D> NormalAndShearEdgeConnectionReaction
    {
        get => normalAndShearEdgeConnectionReaction;
        // ToList copies the matching entries, so later changes to the caller's list do not reach
        // this object.
        set => normalAndShearEdgeConnectionReaction = value.Where(x => 0.0 < x.Location.GetLength()).ToList();
    }

    private IList<ReactionShearLoad2D> shearEdgeConnectionReactions = new List<ReactionShearLoad2D>();

    internal IList<ReactionShearLoad2D> ShearEdgeConnectionReactions
    {
        get => shearEdgeConnectionReactions;
        set => shearEdgeConnectionReactions = value.Where(x => 0.0 < x.Location.GetLength()).ToList();
    }

    private IList<ReactionNormalLoad2D> allNormalEdgeConnectionReaction = new List<ReactionNormalLoad2D>();

    internal IList<ReactionNormalLoad2D> AllNormalEdgeConnectionReaction
    {
        get => allNormalEdgeConnectionReaction;
        set => allNormalEdgeConnectionReaction = value.Where(x => 0.0 < x.Location.GetLength()).ToList();
    }

    private IList<ReactionShearLoad2D> allShearEdgeConnectionReactions = new List<ReactionShearLoad2D>();

    internal IList<ReactionShearLoad2D> AllShearEdgeConnectionReactions
    {
        get => allShearEdgeConnectionReactions;
        set => allShearEdgeConnectionReactions = value.Where(x => 0.0 < x.Location.GetLength()).ToList();
    }

    /// <summary>
    /// These three lists are stored as given, with no length filter.
    /// </summary>
    internal IList<DimensionResult3D> ElementReactionsOtherPlanes { get; set; } = new List<DimensionResult3D>();

    internal IList<DimensionResult3D> LoadsOnPlane { get; set; } = new List<DimensionResult3D>();

    internal IList<IBarShellResult> BarShellResults { get; set; } = new List<IBarShellResult>();

    public ReactionInformationObject DeepCopy() => new()
    {
        NormalAndShearEdgeConnectionReaction = NormalAndShearEdgeConnectionReaction.DeepCopy(),
        ShearEdgeConnectionReactions = ShearEdgeConnectionReactions.DeepCopy(),
        AllNormalEdgeConnectionReaction = AllNormalEdgeConnectionReaction.DeepCopy(),
        AllShearEdgeConnectionReactions = AllShearEdgeConnectionReactions.DeepCopy(),
        ElementReactionsOtherPlanes = ElementReactionsOtherPlanes.DeepCopy(),
        BarShellResults = BarShellResults.DeepCopy(),
        LoadsOnPlane = LoadsOnPlane.DeepCopy(),
    };

    public ReactionInformationObject ShallowCopy() => (ReactionInformationObject)MemberwiseClone();
    /// <summary>
    /// Clear empties all seven lists in place, so a ShallowCopy made earlier, which shares them, is
    /// emptied too.
    /// </summary>
    public ReactionInformationObject Clear()
    {
        NormalAndShearEdgeConnectionReaction.Clear();
        ShearEdgeConnectionReactions.Clear();
        AllNormalEdgeConnectionReaction.Clear();
        AllShearEdgeConnectionReactions.Clear();
        ElementReactionsOtherPlanes.Clear();
        LoadsOnPlane.Clear();
        BarShellResults.Clear();
        return this;
    }
}
