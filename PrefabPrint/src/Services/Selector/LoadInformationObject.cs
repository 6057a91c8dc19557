/*
 * Holds the loads gathered for one load combination: point and 3D line loads, 2D line loads and
 * moments split by direction relative to an axis and by plane, the combination guid and a
 * self-weight factor. Clear resets it for reuse; ShallowCopy shares the lists with the original.
 */
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Interfaces.Common;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Rotation2D.Loads.Line;
using System;
using System.Collections.Generic;

namespace PrefabPrint.Services.Selector;

internal class LoadInformationObject : ICloneable<LoadInformationObject>, IClear<LoadInformationObject>
{
    internal IList<IPointLoad> PointLoads { get; set; } = new List<IPointLoad>();

    internal IList<ILineLoad3D> LineLoads { get; set; } = new List<ILineLoad3D>();

    internal IList<NormalLineLoad2D> LineLoads2DNormalToAxis { get; set; } = new List<NormalLineLoad2D>();

    internal IList<LoadParallelToLine2D> LineLoads2DParallelToAxis { get; set; } = new List<LoadParallelToLine2D>();

    internal IList<LoadParallelToLine2D> LineMoments2DParallelToAxis { get; set; } = new List<LoadParallelToLine2D>();

    internal IList<NormalLineLoad2D> LineLoads2DNormalToAxisOtherPlanes { get; set; } = new List<NormalLineLoad2D>();

    internal IList<LoadParallelToLine2D> LineLoads2DParallelToAxisOtherPlanes { get; set; } = new List<LoadParallelToLine2D>();

    internal Guid LoadCombinationGuid;

    /// <summary>
    /// Starts at 1.0 and Clear restores 1, so a reused object carries the same factor as a new one.
    /// </summary>
    internal double GammaSelfWeight = 1.0;

    public LoadInformationObject DeepCopy() => new()
    {
        PointLoads = PointLoads.DeepCopy(),
        LineLoads = LineLoads.DeepCopy(),
        LoadCombinationGuid = LoadCombinationGuid,
        GammaSelfWeight = GammaSelfWeight
    };

    public LoadInformationObject ShallowCopy() => (LoadInformationObject)MemberwiseClone();

    /// <summary>
    /// Lists are emptied in place, so a shallow copy taken earlier loses its loads too; the guid
    /// returns to Guid.Empty.
    /// </summary>
    public LoadInformationObject Clear()
    {
        PointLoads.Clear();
        LineLoads.Clear();
        LineLoads2DNormalToAxis.Clear();
        LineLoads2DParallelToAxis.Clear();
        LineMoments2DParallelToAxis.Clear();
        LineLoads2DNormalToAxisOtherPlanes.Clear();
        LineLoads2DParallelToAxisOtherPlanes.Clear();

        LoadCombinationGuid = Guid.Empty;
        GammaSelfWeight = 1;
        return this;
    }
}
