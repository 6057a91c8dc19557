/*
 * Fluent builder contract for a StruXML export. Each Add method takes a collection of domain
 * models and returns the builder, so calls chain. Path setting comes from IPathBuilder, with the
 * builder type as its own return type, so path calls chain with the Add calls. BuildStruXMLResults
 * is void, so callers get no value back from it. GetReactionLoadCases is the one member that hands
 * data back.
 */
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;
using System;
using System.Collections.Generic;
using Common.Interfaces.Document;

namespace Domain.Services.StruXML {
    public interface IStruXMLBuilder : IPathBuilder<IStruXMLBuilder> {
        void BuildStruXMLResults();

        IStruXMLBuilder AddAxis(IEnumerable<IGridLine> axes);
        IStruXMLBuilder AddStorey(IEnumerable<IStorey> storeys);
        IStruXMLBuilder AddMaterials(IEnumerable<IMaterial> materials);
        IStruXMLBuilder AddLoadCases(IEnumerable<ILoadCase> loadCases);
        IStruXMLBuilder AddLoadCombinations(IEnumerable<ILoadCombination> loadCombinations);
        IStruXMLBuilder AddReactionLoadCaseToLoadCombinations(IEnumerable<ILoadCombination> loadCombinations);
        IStruXMLBuilder AddEdgeConnections(IEnumerable<IEdgeConnection> edgeConnections);
        IStruXMLBuilder AddPointSupports(IEnumerable<IPointSupport> pointSupports);
        IStruXMLBuilder AddPointLoads(IEnumerable<IPointLoad> pointLoads);
        IStruXMLBuilder AddLineLoads(IEnumerable<ILineLoad3D> lineLoads);
        IStruXMLBuilder AddPointSupportsAsLoads(IEnumerable<IPointSupport> pointSupports);
        IStruXMLBuilder AddLineSupportsAsLoads(IEnumerable<ILineSupport> lineSupports);
        IStruXMLBuilder AddShells(IEnumerable<Services.Element.IElementDefinition<ISlabMark>> shells);
        /// <summary>
        /// Takes no arguments, so the Guid to Guid map can only come from the builder's own state;
        /// the contract does not say which side is the key, so check the implementation before
        /// relying on direction.
        /// </summary>
        Dictionary<Guid, Guid> GetReactionLoadCases();
    }
}
