/*
 * Persists and reloads a dimensioning model. Save writes a DimensionContextDto to a path, while
 * the readers return domain interfaces, so a round trip passes through conversion on both sides.
 * The getters take no arguments, so they depend on state held by the implementation. Initialize is
 * the only member other than Save that receives a file path. GetContext returns the assembled
 * DimensionContext, and the separate getters return one collection each.
 */
using Domain.DataTransferObject;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.ProjectInformation;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;
using Domain.Models.Settings;
using System.Collections.Generic;
using Common.Models.ProjectInformation;
using Domain.Models.Dimension.Print;

namespace Domain.File.IO
{
    public interface IDatabaseDimension
    {
        /// <summary>
        /// Takes the DTO form, not the DimensionContext that GetContext returns, so callers convert
        /// before saving.
        /// </summary>
        void Save(string filePath, DimensionContextDto data);
        /// <summary>
        /// Receives the path that the argument-less getters below must read from.
        /// </summary>
        void Initialize(string filePath);
        DimensionContext GetContext();
        IDefaultProjectInformation GetDefaultProjectInformation();
        IOtherProjectInformation GetOtherProjectInformation();
        IPrintSettings GetPrintSettings();
        IEnumerable<IMaterial> GetMaterials();
        /// <summary>
        /// Grid lines are returned through the name GetAxes.
        /// </summary>
        IEnumerable<IGridLine> GetAxes();
        IEnumerable<ISection> GetSections();
        IEnumerable<IStorey> GetStoreys();
        IEnumerable<IElement> GetElements();
        IEnumerable<ISlabMark> GetSlabs();
        IEnumerable<IBarMark> GetBars();
        IEnumerable<IFictitiousBarMark> GetFictitiousBars();
        IEnumerable<ICoverMark> GetCovers();
        IEnumerable<IFictitiousShellMark> GetFictitiousShellMarks();
        IEnumerable<IPanelMark> GetPanels();
        IEnumerable<IEdgeConnection> GetEdgeConnections();
        IEnumerable<ILineSupport> GetLineSupports();
        IEnumerable<IPointSupport> GetPointSupports();
        IEnumerable<ILoadCase> GetLoadCases();
        IEnumerable<ILoadCombination> GetLoadCombinations();
        IEnumerable<IFEMResult> GetFEMResults();
        /// <summary>
        /// Bar results share the IFEMResult type with GetFEMResults; only the method called tells
        /// the two sets apart.
        /// </summary>
        IEnumerable<IFEMResult> GetBarResults();
        IEnumerable<IDimensionResult> GetDimensionResults();
    }
}
