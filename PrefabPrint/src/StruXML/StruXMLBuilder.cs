/*
 * Assembles one StruXML document by handing each group of model data to a dedicated builder; all
 * of them write into the same IFluentStruXML instance. SetPath has to come first, because it
 * stores the output path and starts a new document with a fresh guid, source software and the
 * Finnish code. Most Add methods write at once and return this for chaining. Load combinations are
 * only stored here and written in BuildStruXMLResults, after the reaction load-case map is known.
 * AddReactionLoadCaseToLoadCombinations fills that map, which the support-as-load methods and the
 * final step read, so it must run before them.
 */
namespace PrefabPrint.StruXML {
    using System;
    using System.Collections.Generic;
    using Common.Interfaces.Document;
    using Common.Services.Settings;
    using PribeDex.Interop.StruXml.Data;
    using Domain.Models.Dimension.Axis;
    using Domain.Models.Dimension.EdgeConnection;
    using Domain.Models.Dimension.GeometryParts;
    using Domain.Models.Dimension.LoadCase;
    using Domain.Models.Dimension.LoadCombination;
    using Domain.Models.Dimension.Loads.LineLoad;
    using Domain.Models.Dimension.Loads.PointLoad;
    using Domain.Models.Dimension.Mark.Slabs;
    using Domain.Models.Dimension.Material;
    using Domain.Models.Dimension.Storey;
    using Domain.Models.Dimension.Support;
    using Domain.Services.Building;
    using Domain.Services.Element;
    using Domain.Services.StruXML;
    using Fluent.StruXML;
    using Fluent.StruXML.Shells;
    using Fluent.StruXML.Shells.Geometry;
    using Fluent.StruXML.Shells.Walls;
    using PrefabPrint.StruXML.EdgeConnection;
    using PrefabPrint.StruXML.Loads;
    using PrefabPrint.StruXML.Materials;
    using PrefabPrint.StruXML.PrintFormat.Reactions.Supports;
    using PrefabPrint.StruXML.Shells.Wall;
    using PrefabPrint.StruXML.StructureGrid.Axis;
    using PrefabPrint.StruXML.StructureGrid.Storeys;
    using PrefabPrint.StruXML.Supports;

    public class StruXMLBuilder : IStruXMLBuilder, IPathBuilder<IStruXMLBuilder> {
        private readonly IDataServiceSettings dataServiceSettings;
        private readonly IFluentStruXML fluentStruXML;
        private readonly AxisStruXMLBuilder axisStruXMLBuilder;
        private readonly StoreyStruXMLBuilder storeyStruXMLBuilder;
        private readonly MaterialStruXMLBuilder materialStruXMLBuilder;
        private readonly PointSupportStruXMLBuilder pointSupportStruXMLBuilder;
        private readonly EdgeConnectionStruXMLBuilder edgeConnectionStruXMLBuilder;
        private readonly WallStruXMLBuilder wallStruXMLBuilder;
        private readonly LoadCaseStruXMLBuilder loadCaseStruXMLBuilder;
        private readonly LoadCombinationStruXMLBuilder loadCombinationStruXMLBuilder;
        private readonly PointLoadStruXMLBuilder pointLoadStruXMLBuilder;
        private readonly StruXMLSupportToLoads struXMLSupportToLoads;
        private readonly StruXMLLineSupportToLoads struXMLLineSupportToLoads;
        private readonly LineLoadStruXMLBuilder lineLoadStruXMLBuilder;

        /// <summary>
        /// Holds the map returned by AddReactionLoadCaseToLoadCombinations. It stays null until
        /// that method runs and is passed unchanged to the support-as-load builders and to the
        /// final combination step.
        /// </summary>
        private Dictionary<Guid, Guid> loadCasesReactions;
        /// <summary>
        /// Holds the combinations from AddLoadCombinations, which are written only in
        /// BuildStruXMLResults. A second call replaces the earlier set instead of adding to it.
        /// </summary>
        private IEnumerable<ILoadCombination> loadCombinationsToBuildBeforeBuild;
        /// <summary>
        /// Set by SetPath and used both to save the document and to open it afterwards.
        /// </summary>
        private string filePath;

        public StruXMLBuilder(IDataServiceSettings dataServiceSettings, IFluentStruXML fluentStruXML, AxisStruXMLBuilder axisStruXMLBuilder,
            StoreyStruXMLBuilder storeyStruXMLBuilder, MaterialStruXMLBuilder materialStruXMLBuilder, PointSupportStruXMLBuilder pointSupportStruXMLBuilder,
            EdgeConnectionStruXMLBuilder edgeConnectionStruXMLBuilder, WallStruXMLBuilder wallStruXMLBuilder, LoadCaseStruXMLBuilder loadCaseStruXMLBuilder, 
            LoadCombinationStruXMLBuilder loadCombinationStruXMLBuilder, PointLoadStruXMLBuilder pointLoadStruXMLBuilder, StruXMLSupportToLoads struXMLSupportToLoads,
            StruXMLLineSupportToLoads struXMLLineSupportToLoads, LineLoadStruXMLBuilder lineLoadStruXMLBuilder) {
            this.dataServiceSettings = dataServiceSettings;
            this.fluentStruXML = fluentStruXML;
            this.axisStruXMLBuilder = axisStruXMLBuilder;
            this.storeyStruXMLBuilder = storeyStruXMLBuilder;
            this.materialStruXMLBuilder = materialStruXMLBuilder;
            this.pointSupportStruXMLBuilder = pointSupportStruXMLBuilder;
            this.edgeConnectionStruXMLBuilder = edgeConnectionStruXMLBuilder;
            this.wallStruXMLBuilder = wallStruXMLBuilder;
            this.loadCaseStruXMLBuilder = loadCaseStruXMLBuilder;
            this.loadCombinationStruXMLBuilder = loadCombinationStruXMLBuilder;
            this.pointLoadStruXMLBuilder = pointLoadStruXMLBuilder;
            this.struXMLSupportToLoads = struXMLSupportToLoads;
            this.struXMLLineSupportToLoads = struXMLLineSupportToLoads;
            this.lineLoadStruXMLBuilder = lineLoadStruXMLBuilder;
        }

        /// <summary>
        /// Each call starts a document through NewStruXML with a new random guid, so it belongs
        /// before any Add call, whose entries go into the current document.
        /// </summary>
        public IStruXMLBuilder SetPath(string inputFilePath) {
            this.filePath = inputFilePath;
            this.fluentStruXML.NewStruXML().SetGuid(Guid.NewGuid())
                .SetSourceSoftware("PFP").SetCountry(Eurocodetype.Finnish);
            return this;
        }

        public IStruXMLBuilder AddAxis(IEnumerable<IGridLine> axes) {
            this.axisStruXMLBuilder.AddAxes(axes);
            return this;
        }

        public IStruXMLBuilder AddStorey(IEnumerable<IStorey> storeys) {
            this.storeyStruXMLBuilder.AddStoreys(storeys);
            return this;
        }

        public IStruXMLBuilder AddMaterials(IEnumerable<IMaterial> materials) {
            this.materialStruXMLBuilder.AddMaterials(materials);
            return this;
        }

        public IStruXMLBuilder AddLoadCases(IEnumerable<ILoadCase> loadCases) {
            this.loadCaseStruXMLBuilder.AddLoadCases(loadCases);
            return this;
        }

        /// <summary>
        /// Nothing is written here. The sequence is kept and enumerated later in
        /// BuildStruXMLResults, together with the reaction load-case map.
        /// </summary>
        public IStruXMLBuilder AddLoadCombinations(IEnumerable<ILoadCombination> loadCombinations)
        {
            this.loadCombinationsToBuildBeforeBuild = loadCombinations;
            return this;
        }

        public IStruXMLBuilder AddEdgeConnections(IEnumerable<IEdgeConnection> edgeConnections) {
            this.edgeConnectionStruXMLBuilder.AddEdgeConnections(edgeConnections);
            return this;
        }

        public IStruXMLBuilder AddPointSupports(IEnumerable<IPointSupport> pointSupports) {
            this.pointSupportStruXMLBuilder.AddPointSupports(pointSupports);
            return this;
        }

        public IStruXMLBuilder AddPointLoads(IEnumerable<IPointLoad> pointLoads) {
            this.pointLoadStruXMLBuilder.AddPointLoads(pointLoads);
            return this;
        }

        public IStruXMLBuilder AddLineLoads(IEnumerable<ILineLoad3D> lineLoads)
        {
            this.lineLoadStruXMLBuilder.AddLineLoads(lineLoads);
            return this;
        }

        /// <summary>
        /// Reads the reaction map through GetReactionLoadCases, so
        /// AddReactionLoadCaseToLoadCombinations must run first or a null map is passed on.
        /// </summary>
        public IStruXMLBuilder AddPointSupportsAsLoads(IEnumerable<IPointSupport> pointSupports) {
            this.struXMLSupportToLoads.AddSupportAsLoads(pointSupports, GetReactionLoadCases());
            return this;
        }

        /// <summary>
        /// Has the same ordering rule as AddPointSupportsAsLoads, because it needs the reaction map
        /// filled beforehand.
        /// </summary>
        public IStruXMLBuilder AddLineSupportsAsLoads(IEnumerable<ILineSupport> lineSupports)
        {
            this.struXMLLineSupportToLoads.AddSupportAsLoads(lineSupports, GetReactionLoadCases());
            return this;
        }

        /// <summary>
        /// Stores the guid-to-guid map the combination builder returns, replacing any map from an
        /// earlier call.
        /// </summary>
        public IStruXMLBuilder AddReactionLoadCaseToLoadCombinations(IEnumerable<ILoadCombination> loadCombinations) {
            this.loadCasesReactions = this.loadCombinationStruXMLBuilder.AddReactionLoadCaseToLoadCombinations(loadCombinations);
            return this;
        }

        /// <summary>
        /// Returns the stored dictionary itself rather than a copy, so changes made by callers are
        /// seen by later steps; before AddReactionLoadCaseToLoadCombinations it returns null.
        /// </summary>
        public Dictionary<Guid, Guid> GetReactionLoadCases() {
            return this.loadCasesReactions;
        }

        /// <summary>
        /// Despite the general name, only wall-type elements reach the document, because the wall
        /// builder filters out every other type.
        /// </summary>
        public IStruXMLBuilder AddShells(IEnumerable<IElementDefinition<ISlabMark>> shells) {
            this.wallStruXMLBuilder.AddWalls(shells);
            return this;
        }

        /// <summary>
        /// The deferred combinations are added first so they are part of the saved file. Saving
        /// then comes before RunFileWithFEMDesign, which opens the file at the same path, and that
        /// step happens only when the GetOpenStruXML setting is true.
        /// </summary>
        public void BuildStruXMLResults() {
            this.loadCombinationStruXMLBuilder.AddLoadCombinations(this.loadCombinationsToBuildBeforeBuild, this.loadCasesReactions);
            this.fluentStruXML.Save(this.filePath);
            if (this.dataServiceSettings.GetOpenStruXML())
            {
                this.fluentStruXML.RunFileWithFEMDesign(this.filePath);
            }
        }
    }
}
