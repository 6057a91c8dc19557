/*
 * An in-memory aggregate of a whole dimensioning model: project and print settings, materials,
 * grid lines, storeys, sections, loads, elements with their marks, point connections, and FEM and
 * dimension results. Every member is a settable IEnumerable, so through this interface a caller
 * replaces a whole collection rather than adding items to it. Objects refer to each other across
 * collections by Guid, for example IElement.MarkGuid and IElement.Storey, or
 * IDimensionResult.ElementGuid and LoadCombinationGuid.
 */
using Common.Models.ProjectInformation;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.ProjectInformation;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.Storey;
using System.Collections.Generic;
using Domain.Models.Dimension.Print;

namespace Domain.Models.Dimension;

public interface IDimensionContext
{
    public IDefaultProjectInformation DefaultProjectInformation { get; set; }
    public IOtherProjectInformation OtherProjectInformation { get; set; }
    public IPrintSettings PrintSettings { get; set; }
    public IEnumerable<IMaterial> Materials { get; set; }
    /// <summary>
    /// These typed material sequences are separate properties from Materials, and nothing in this
    /// interface ties them together, so setting one leaves the others unchanged.
    /// </summary>
    public IEnumerable<IConcrete> Concrete { get; set; }
    public IEnumerable<ISteel> Steel { get; set; }
    public IEnumerable<ITimber> Timber { get; set; }
    public IEnumerable<IGridLine> GridLines { get; set; }
    public IEnumerable<IStorey> Storeys { get; set; }
    public IEnumerable<IEdgeConnection> EdgeConnections { get; set; }
    public IEnumerable<ISection> Sections { get; set; }
    public IEnumerable<ILoadCase> LoadCases { get; set; }
    /// <summary>
    /// The load combination load cases are kept apart from LoadCases and LoadCombinations as a
    /// collection of their own.
    /// </summary>
    public IEnumerable<ILoadCombinationLoadCase> LoadCombinationLoadCases { get; set; }
    public IEnumerable<ILoadCombination> LoadCombinations { get; set; }
    public IEnumerable<IPointLoad> PointLoads { get; set; }
    public IEnumerable<ILineLoad3D> LineLoads { get; set; }
    /// <summary>
    /// Elements point into the mark collections below through IElement.MarkGuid.
    /// </summary>
    public IEnumerable<IElement> Elements { get; set; }
    public IEnumerable<IBarMark> BarMarks { get; set; }
    public IEnumerable<ICoverMark> CoverMarks { get; set; }
    public IEnumerable<ISlabMark> SlabMarks { get; set; }
    public IEnumerable<IPanelMark> PanelMarks { get; set; }
    public IEnumerable<IPointConnection> PointConnections { get; set; }
    /// <summary>
    /// One sequence here, while IDatabaseDimension reads FEM results and bar results through two
    /// getters of the same type.
    /// </summary>
    public IEnumerable<IFEMResult> FEMResults { get; set; }
    public IEnumerable<IDimensionResult> DimensionResults { get; set; }
    /// <summary>
    /// Cover loads are held apart from PointLoads and LineLoads, so code that walks every load must
    /// read both pairs.
    /// </summary>
    public IEnumerable<IPointLoad> CoverPointLoads { get; set; }
    public IEnumerable<ILineLoad3D> CoverLineLoads { get; set; }
}
