/*
 * Loads a dimension project from a ".pfp" JSON file and exposes its parts through getters.
 * Initialize reads the file into a DimensionContextDto, which the injected converter turns into
 * the DimensionContext the getters read. Save goes the other way only as far as JSON: it writes a
 * DTO the caller has already built. Initialize has to succeed before any getter returns data.
 * Until then, each getter returns null, because every member read goes through the
 * null-conditional operator. DatabaseStructure is a separate settable property bag that mirrors a
 * subset of the context's contents.
 */
using System.Collections.Generic;
using Common.FileManagement;
using Domain.Converter;
using Domain.DataTransferObject;
using Domain.File.IO;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Print;
using Domain.Models.Dimension.ProjectInformation;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;

namespace PrefabPrint.Implementations.Domain.File.IO.Dimension
{

    public class DatabaseDimension : IDatabaseDimension
    {
        private readonly IFileManager fileManager;
        private readonly IDataTransferObjectConverter dataTransferObjectConverter;

        /// <summary>
        /// Stays null until an Initialize call passes both checks. A later Initialize on a missing
        /// or non-".pfp" path leaves the previously loaded context in place rather than clearing
        /// it.
        /// </summary>
        private DimensionContext dimension;

        public DatabaseDimension(IFileManager fileManager, IDataTransferObjectConverter dataTransferObjectConverter)
        {
            this.fileManager = fileManager;
            this.dataTransferObjectConverter = dataTransferObjectConverter;
        }

        public void Save(string filePath, DimensionContextDto data)
        {
            // Takes the DTO rather than the DimensionContext, so any conversion from the model has
            // to happen before this call.
            fileManager.WriteToJsonFile(filePath, data, false);
        }

        public void Initialize(string filePath)
        {
            // A missing path is silently ignored, with no exception and no change to state. A null
            // path also ends here, because File.Exists returns false for it.
            if (System.IO.File.Exists(filePath))
            {
                // The extension is lower-cased before the ordinal comparison, so "Project.PFP" is
                // accepted. "Project.json" is rejected, and so is a name with no extension, for
                // which GetExtension returns an empty string.
                if (string.Equals(
                    System.IO.Path.GetExtension(filePath)?.ToLower(),
                    ".pfp"))
                {

                    // A fresh DimensionContextDto is passed as the default argument of
                    // ReadFromJsonFile. The result goes straight to the converter, which builds
                    // the context shared by all getters.
                    var dto = fileManager.ReadFromJsonFile<DimensionContextDto>(filePath, new DimensionContextDto());
                    dimension = dataTransferObjectConverter.ConvertDtoToContext(dto);
                }
            }
        }

        /// <summary>
        /// Returns the field itself, which is null when nothing has been loaded.
        /// </summary>
        public DimensionContext GetContext() => dimension;

        /// <summary>
        /// This and every getter below return null instead of throwing before a successful load, so
        /// callers must null-check before enumerating.
        /// </summary>
        public global::Common.Models.ProjectInformation.IDefaultProjectInformation GetDefaultProjectInformation() => dimension?.DefaultProjectInformation;

        public IOtherProjectInformation GetOtherProjectInformation() => dimension?.OtherProjectInformation;

        public IPrintSettings GetPrintSettings() => dimension?.PrintSettings;

        public IEnumerable<IMaterial> GetMaterials() => dimension?.Materials;

        public IEnumerable<IGridLine> GetAxes() => dimension?.GridLines;

        public IEnumerable<ISection> GetSections() => dimension?.Sections;

        public IEnumerable<IStorey> GetStoreys() => dimension?.Storeys;

        public IEnumerable<IElement> GetElements() => dimension?.Elements;

        public IEnumerable<ISlabMark> GetSlabs() => dimension?.SlabMarks;

        public IEnumerable<IBarMark> GetBars() => dimension?.BarMarks;

        public IEnumerable<IFictitiousBarMark> GetFictitiousBars() => dimension?.FictitiousBarMarks;

        public IEnumerable<IFictitiousShellMark> GetFictitiousShellMarks() => dimension?.FictitiousShellMarks;

        public IEnumerable<ICoverMark> GetCovers() => dimension?.CoverMarks;

        public IEnumerable<IPanelMark> GetPanels() => dimension?.PanelMarks;

        public IEnumerable<IEdgeConnection> GetEdgeConnections() => dimension?.EdgeConnections;

        public IEnumerable<ILineSupport> GetLineSupports() => dimension?.LineSupports;

        public IEnumerable<IPointSupport> GetPointSupports() => dimension?.PointSupports;

        public IEnumerable<ILoadCase> GetLoadCases() => dimension?.LoadCases;

        public IEnumerable<ILoadCombination> GetLoadCombinations() => dimension?.LoadCombinations;

        public IEnumerable<IFEMResult> GetFEMResults() => dimension?.FEMResults;

        /// <summary>
        /// Reads BarResults, a collection separate from FEMResults even though both hold
        /// IFEMResult.
        /// </summary>
        public IEnumerable<IFEMResult> GetBarResults() => dimension?.BarResults;
        public IEnumerable<IDimensionResult> GetDimensionResults() => dimension?.DimensionResults;
    }

    /// <summary>
    /// Uses concrete types for project information and print settings, unlike the interface types
    /// the getters return. It has no members for fictitious marks, supports or bar results.
    /// </summary>
    public class DatabaseStructure
    {
        public global::Common.Models.ProjectInformation.DefaultProjectInformation DefaultProjectInformation { get; set; }
        public OtherProjectInformation OtherProjectInformation { get; set; }
        public PrintSettings PrintSettings { get; set; }
        public IEnumerable<IMaterial> Materials { get; set; }
        public IEnumerable<IGridLine> GridLines { get; set; }
        public IEnumerable<IStorey> Storeys { get; set; }
        public IEnumerable<IElement> Elements { get; set; }
        public IEnumerable<ISlabMark> SlabMarks { get; set; }
        public IEnumerable<IBarMark> BarMarks { get; set; }
        public IEnumerable<ICoverMark> CoverMarks { get; set; }
        public IEnumerable<IPanelMark> PanelMarks { get; set; }
        public IEnumerable<IEdgeConnection> EdgeConnections { get; set; }
        public IEnumerable<ISection> Sections { get; set; }
        public IEnumerable<ILoadCase> LoadCases { get; set; }
        public IEnumerable<ILoadCombination> LoadCombinations { get; set; }
        public IEnumerable<IFEMResult> FEMResults { get; set; }
        public IEnumerable<IDimensionResult> DimensionResults { get; set; }
    }
}
