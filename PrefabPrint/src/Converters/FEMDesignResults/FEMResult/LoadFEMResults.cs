/*
 * Reads a finished FEM-Design calculation from its numbered result files in the FEM temp directory
 * and builds a ResultAnalysis from them. The build covers header data, nodes, elements with their
 * types and Guids, load combinations, per-type displacements and forces, and cover loads. It then
 * adds edge, support and point results tied back to the model's marks. LoadFEMResultsFiles drives
 * the fixed order: AddData must run first because it sets femDesignId, which every later file read
 * uses. errorMessage is shared state that the helpers overwrite when a file read returns null.
 * Elements are matched to model objects by position and Guid, and edge indexes count only
 * connected edges, outer contour first, then holes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Domain.File.IO;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Enums;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Definition;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark.Bars;
using Common.Geometry;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Functions;
using Element = PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Definition.Element;

namespace PrefabPrint.Converters.FEMDesignResults.FEMResult
{
    /// <summary>
    /// Holds no result data itself; each LoadFEMResultsFiles call builds a new ResultAnalysis, but
    /// femDesignId and errorMessage stay on the instance between calls.
    /// </summary>
    public class LoadFEMResults
    {
        private readonly IFileLocations fileLocations;
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        /// <summary>
        /// Set only by AddData through an out parameter; every ReadFile call passes it to pick this
        /// calculation's files out of the FEM temp directory.
        /// </summary>
        private string femDesignId;
        /// <summary>
        /// Reset at the start of each load and overwritten by helpers on a failed read; whatever
        /// value was written last is what LoadFEMResultsFiles returns through error, even when it
        /// returns data.
        /// </summary>
        private string errorMessage;

        /// <summary>
        /// Only stores the three dependencies; no file or repository is touched until a method is
        /// called.
        /// </summary>
        public LoadFEMResults(IFileLocations fileLocations, IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.fileLocations = fileLocations;
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        /// <summary>
        /// Gets the size of the .xml-result-files from the FEM-calculation.
        /// </summary>
        /// <returns></returns>
        public long GetSize()
        {
            // GetSize works on its own and does not set femDesignId; it resolves the id again from
            // the same directory and StruXML path that AddData uses.
            string directory = fileLocations.FEMDesignTempDirectory;
            string id = ReadFEMDesignResultFiles.GetId(directory, fileLocations.TempDirectory + "/Calculation.StruXML");
            // With no id there is nothing to measure, so the size is reported as zero rather than
            // as an error.
            if (string.IsNullOrEmpty(id))
            {
                return 0;
            }

            DirectoryInfo d = new DirectoryInfo(directory);
            // Sums the lengths of the top-level files in the directory whose names begin with the
            // id; for example, two matching files of 2048 and 3072 bytes give 5120.
            return d.GetFiles().Where(x => x.Name.StartsWith(id)).Sum(x => x.Length);
        }

        /// <summary>
        /// Loads the FEM-Design results.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        public ResultAnalysis LoadFEMResultsFiles(out string error)
        {
            try
            {
                // Cleared so that a successful load after a failed one does not hand back the old
                // message.
                errorMessage = string.Empty;
                // A null here means either the id lookup or file 101 failed, and AddData has
                // already put the reason in errorMessage.
                ResultAnalysis data = AddData();
                if (data == null)
                {
                    error = errorMessage;
                    return null;
                }
                AddNodes(data);
                // DataItem[0] from file 101 is the expected node count; if the node file holds a
                // different number, the calculation is treated as unfinished.
                if (data.DataItem[0] != data.Nodes.Count() || data.Nodes == null)
                {
                    errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design node result file";
                    error = errorMessage;
                    return null;
                }
                AddElements(data);
                // DataItem[2] is the expected element count and is checked against what file 104
                // produced in the same way.
                if (data.DataItem[2] != data.Elements.Count || data.Elements == null)
                {
                    errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design node result file";
                    error = errorMessage;
                    return null;
                }
                // Types from file 105 and Guids from file 155 are assigned by list index, so both
                // files must list elements in the same order as file 104.
                AddElementType(data);
                AddElementGuid(data);

                // Must run after the elements are loaded, because each combination gets one
                // ElementResult per element. DataItem[9] is the expected combination count, and a
                // calculation with zero combinations is rejected.
                AddLoadCombinations(data);
                if (data.DataItem[9] != data.LoadCombinations.Count || data.LoadCombinations == null || data.LoadCombinations.Count == 0)
                {
                    errorMessage = "FEM Design calculation done without load combinations/Error in reading FEM-Design load combination result file";
                    error = errorMessage;
                    return null;
                }
                // Each result file below is read only when at least one element of its type
                // exists, so a model without bars never opens the bar files.
                if (data.NumberOfElements(ElementType.Bar) > 0)
                {
                    AddBars(data);
                }
                if (data.NumberOfElements(ElementType.PointSupport) > 0)
                {
                    AddPointSupports(data);
                }
                if (data.NumberOfElements(ElementType.LineSupport) > 0)
                {
                    AddLineSupports(data);
                }
                data.NumberOfElements(ElementType.SurfaceSupport);
                if (data.NumberOfElements(ElementType.PointConnection) > 0)
                {
                    AddPointConnections(data);
                }
                if (data.NumberOfElements(ElementType.LineConnection) > 0)
                {
                    AddLineConnections(data);
                }
                if (data.NumberOfElements(ElementType.SurfaceConnection) > 0)
                {
                    AddSurfaceConnections(data);
                }
                data.NumberOfElements(ElementType.Shell);
                data.NumberOfElements(ElementType.Solid);
                // Load cases come from the repository, and the cover readers for files 500 and 501
                // receive them together with the file id.
                IEnumerable<ILoadCase> loadCases = unitOfWork.LoadCaseRepository.GetAll();
                AddCovers(loadCases.ToList(), data);

                // After these two calls, ShellBarId on line-connection and bar elements holds
                // model element Guids instead of the file-155 or mark Guids. The edge and point
                // result steps below run only after this remapping.
                ChangeFEMGuidToShellGuid(data);
                ChangeBarMarkGuidToGuid(data);

                // Only active combinations take part. Each element result whose element is a line
                // connection, bar, point connection, point support or line support is passed to
                // AddElementResult. An element that satisfies more than one of these checks is
                // passed once per check it satisfies.
                foreach (LoadCombinationResult lc in data.LoadCombinations)
                {
                    if (lc.Active)
                    {
                        foreach (ElementResult elemResult in lc.ElementResults)
                        {
                            if (elemResult.Element.ElementType == ElementType.LineConnection)
                            {
                                lc.AddElementResult(elemResult);
                            }
                            if (elemResult.Element.IsElementOfType(ElementType.Bar))
                            {
                                lc.AddElementResult(elemResult);
                            }
                            if (elemResult.Element.IsElementOfType(ElementType.PointConnection))
                            {
                                lc.AddElementResult(elemResult);
                            }
                            if (elemResult.Element.IsElementOfType(ElementType.PointSupport))
                            {
                                lc.AddElementResult(elemResult);
                            }
                            if (elemResult.Element.IsElementOfType(ElementType.LineSupport))
                            {
                                lc.AddElementResult(elemResult);
                            }
                        }
                    }
                }

                // CreatePointResults reads each combination's ElementResultEdges, so it runs after
                // the edge results are created.
                CreateEdgeResults(data);
                CreatePointResults(data);
                // error is set even on success, so it may carry a message from a per-type read
                // that returned null without an exception following.
                error = errorMessage;
                return data;
            }
            catch 
            {
                // Any exception from any step, such as an index past the end of a list, a Guid
                // parse error or a missing dictionary key, ends the load with null and this
                // general message, replacing any more specific errorMessage.
                errorMessage = "FEM Design calculation not finished/Error in reading FEM Design result files";
                error = errorMessage;
                return null;
            }
        }

        /// <summary>
        /// Reads combination results from file 128, matched against the repository's combinations.
        /// It then gives every combination a fresh ElementResult for each element, in element
        /// order; for example, 3 combinations and 50 elements produce 150 ElementResult objects.
        /// </summary>
        private void AddLoadCombinations(ResultAnalysis data)
        {
            data.LoadCombinations = ReadFEMDesignResultFiles.ReadFile128(unitOfWork.LoadCombinationRepository.GetAll().ToList(), fileLocations.FEMDesignTempDirectory, femDesignId);
            foreach (LoadCombinationResult copA in data.LoadCombinations)
            {
                foreach (Element element in data.Elements)
                {
                    ElementResult tempElemResult = new ElementResult { Element = element };
                    copA.ElementResults.Add(tempElemResult);
                }
            }
        }



        /// <summary>
        /// GetId returning true is handled as the failure case: its out error becomes errorMessage
        /// and no result file is read. Otherwise femDesignId now holds the id, and file 101
        /// supplies the header counts in DataItem that LoadFEMResultsFiles checks later.
        /// </summary>
        private ResultAnalysis AddData()
        {
            string error;
            if (ReadFEMDesignResultFiles.GetId(fileLocations.FEMDesignTempDirectory, fileLocations.TempDirectory + "/Calculation.StruXML", out femDesignId, out error))
            {
                errorMessage = error;
                return null;
            }
            ResultAnalysis data = ReadFEMDesignResultFiles.ReadFile101(fileLocations.FEMDesignTempDirectory, femDesignId);
            if (data == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 101";
            }
            return data;
        }

        /// <summary>
        /// Adds FEM Nodes
        /// </summary>
        /// <param name="data">The data.</param>
        private void AddNodes(ResultAnalysis data)
        {
            // Nodes
            data.Nodes = ReadFEMDesignResultFiles.ReadFile102(fileLocations.FEMDesignTempDirectory, femDesignId);
        }

        /// <summary>
        /// Replaces Elements with the list from file 104; its count is then compared with
        /// DataItem[2] by the caller.
        /// </summary>
        private void AddElements(ResultAnalysis data)
        {
            // Elements
            data.Elements = ReadFEMDesignResultFiles.ReadFile104(fileLocations.FEMDesignTempDirectory, femDesignId);
        }

        /// <summary>
        /// Copies the type of element i from entry i of file 105, so the two lists are paired only
        /// by position.
        /// </summary>
        private void AddElementType(ResultAnalysis data)
        {
            List<ElementType> elementTypesFile105 = ReadFEMDesignResultFiles.ReadFile105(fileLocations.FEMDesignTempDirectory, femDesignId);
            if (elementTypesFile105 == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 105";
            }
            for (int i = 0; i < data.Elements.Count; i++)
            {
                data.Elements[i].ElementType = elementTypesFile105[i];
            }
        }

        /// <summary>
        /// Returns false and leaves every element untouched when file 155 cannot be read. Otherwise
        /// element i gets Guid i in ShellBarId, and text that Guid.Parse rejects throws a
        /// FormatException.
        /// </summary>
        private bool AddElementGuid(ResultAnalysis data)
        {
            List<string> elementGuids = ReadFEMDesignResultFiles.ReadFile155(fileLocations.FEMDesignTempDirectory, femDesignId);
            if (elementGuids == null)
            {
                return false;
            }
            for (int i = 0; i < data.Elements.Count; i++)
            {
                data.Elements[i].ShellBarId = Guid.Parse(elementGuids[i]);
            }
            return true;
        }

        /// <summary>
        /// File 261 stores node displacements as one flat list, combination by combination. The
        /// entry for combination i and node j sits at DataItem[0] * i + j; for example, with 100
        /// nodes, combination 2 and node 5 read entry 205.
        /// </summary>
        private void AddDisplacements(ResultAnalysis data)
        {
            // Displacement file (261)
            List<Displacement> displacements261 = ReadFEMDesignResultFiles.ReadFile261(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);
            if (displacements261 == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 261";
            }
            for (int i = 0; i < data.LoadCombinations.Count; i++)
            {
                for (int j = 0; j < data.Nodes.Count; j++)
                {
                    NodeResult nodeResult = new NodeResult
                    {
                        Node = data.Nodes[j],
                        NodeDisplacement = displacements261[data.DataItem[0] * i + j]
                    };
                    data.LoadCombinations[i].NodeResults.Add(nodeResult);
                }
            }
        }

        /// <summary>
        /// Point-connection forces come from file 271 and are distributed by AddShearForce to the
        /// elements of type PointConnection.
        /// </summary>
        private void AddPointConnections(ResultAnalysis data)
        {
            List<InternalForceBar> list = ReadFEMDesignResultFiles.ReadFile271(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);
            if (list == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 271";
            }
            LoadFEMDesignFunctions.AddShearForce(data, list, ElementType.PointConnection);
        }

        /// <summary>
        /// Line-connection forces come from file 272, handled the same way as point connections but
        /// for the LineConnection type.
        /// </summary>
        private void AddLineConnections(ResultAnalysis data)
        {
            List<InternalForceBar> list = ReadFEMDesignResultFiles.ReadFile272(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);
            if (list == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 272";
            }
            LoadFEMDesignFunctions.AddShearForce(data, list, ElementType.LineConnection);
        }

        /// <summary>
        /// Surface connections use shell-style forces from file 270, so they go through
        /// AddShearForceShell instead of AddShearForce.
        /// </summary>
        private void AddSurfaceConnections(ResultAnalysis data)
        {
            List<InternalForceShell> list = ReadFEMDesignResultFiles.ReadFile270(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);
            if (list == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 270";
            }
            LoadFEMDesignFunctions.AddShearForceShell(data, list, ElementType.SurfaceConnection);
        }

        /// <summary>
        /// Bars need two files: displacements from 262, added first, and internal forces from 267.
        /// A read failure in either only sets errorMessage; the second read still runs.
        /// </summary>
        private void AddBars(ResultAnalysis data)
        {
            List<Displacement> displacements262 = ReadFEMDesignResultFiles.ReadFile262(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);
            if (displacements262 == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 262";
            }
            LoadFEMDesignFunctions.AddDisplacement(data, displacements262, ElementType.Bar);
            List<InternalForceBar> bars267 = ReadFEMDesignResultFiles.ReadFile267(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);
            if (bars267 == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 267";
            }
            LoadFEMDesignFunctions.AddShearForce(data, bars267, ElementType.Bar);
        }

        /// <summary>
        /// Point-support reactions are read from file 264 as bar-style internal forces.
        /// </summary>
        private void AddPointSupports(ResultAnalysis data)
        {
            List<InternalForceBar> bars264 = ReadFEMDesignResultFiles.ReadFile264(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);
            if (bars264 == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 264";
            }
            LoadFEMDesignFunctions.AddShearForce(data, bars264, ElementType.PointSupport);
        }

        /// <summary>
        /// Line-support reactions are read from file 265 as bar-style internal forces.
        /// </summary>
        private void AddLineSupports(ResultAnalysis data)
        {
            List<InternalForceBar> bars265 = ReadFEMDesignResultFiles.ReadFile265(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);
            if (bars265 == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 265";
            }
            LoadFEMDesignFunctions.AddShearForce(data, bars265, ElementType.LineSupport);
        }

        /// <summary>
        /// Surface-support results from file 266 are shell-style forces, passed to
        /// AddShearForceShell with the SurfaceSupport type.
        /// </summary>
        private void AddSurfaceSupports(ResultAnalysis data)
        {
            List<InternalForceShell> shells266 = ReadFEMDesignResultFiles.ReadFile266(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);
            if (shells266 == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 266";
            }
            LoadFEMDesignFunctions.AddShearForceShell(data, shells266, ElementType.SurfaceSupport);
        }

        /// <summary>
        /// Shell internal forces come from file 268 and go through AddShearForceShell with the
        /// Shell type.
        /// </summary>
        private void AddShells(ResultAnalysis data)
        {
            List<InternalForceShell> shells268 = ReadFEMDesignResultFiles.ReadFile268(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);
            if (shells268 == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 268";
            }
            LoadFEMDesignFunctions.AddShearForceShell(data, shells268, ElementType.Shell);
        }

        /// <summary>
        /// Solid results come from file 273 and are handled as bar-style forces under the Solid
        /// type.
        /// </summary>
        private void AddSolids(ResultAnalysis data)
        {
            List<InternalForceBar> bars273 = ReadFEMDesignResultFiles.ReadFile273(fileLocations.FEMDesignTempDirectory, femDesignId, ResultType.LoadCombination);
            if (bars273 == null)
            {
                errorMessage = "FEM Design calculation not finished/Error in reading FEM-Design result file 273";
            }
            LoadFEMDesignFunctions.AddShearForce(data, bars273, ElementType.Solid);
        }

        /// <summary>
        /// Fills the two cover load collections, point loads from file 500 and line loads from file
        /// 501, both resolved against the given load cases.
        /// </summary>
        private void AddCovers(List<ILoadCase> loadCases, ResultAnalysis data)
        {
            data.CoverPointLoads = ReadFEMDesignResultFiles.ReadFile500(loadCases, fileLocations.FEMDesignTempDirectory, femDesignId);
            data.CoverLineLoads = ReadFEMDesignResultFiles.ReadFile501(loadCases, fileLocations.FEMDesignTempDirectory, femDesignId);
        }

        /// <summary>
        /// Creates the edge results.
        /// </summary>
        /// <param name="data">The data.</param>
        private void CreateEdgeResults(ResultAnalysis data)
        {
            // The four mark lists are loaded once here and reused for every active combination
            // below.
            List<IElementDefinition<ISlabMark>> slabElements = elementJoinedMarkService.GetSlabElements().ToList();
            List<IElementDefinition<IPanelMark>> panelElements = elementJoinedMarkService.GetPanelElements().ToList();
            List<IElementDefinition<IFictitiousShellMark>> fictitiousShellElements = elementJoinedMarkService.GetFictitiousShellElements().ToList();
            List<IElementDefinition<IBarLocationMark>> barElements = elementJoinedMarkService.GetAllBarElements().ToList();

            foreach (LoadCombinationResult loadCombinationResult in data.LoadCombinations)
            {
                if (loadCombinationResult.Active)
                {
                    // Looks up the repository combination by the key stored on the result, so its
                    // Guid can tag every edge result created for it.
                    ILoadCombination loadComb = this.unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination);

                    // The three lists are passed as IEnumerable of ICoverMark definitions through
                    // interface covariance. Each element's connected edges are numbered from 0
                    // independently of the other kinds.
                    CreateSlabEdgeResults(data, loadComb, slabElements);
                    CreateSlabEdgeResults(data, loadComb, panelElements);
                    CreateSlabEdgeResults(data, loadComb, fictitiousShellElements);

                    // Each bar has a single edge, so its index is always 0 and clockwise is false.
                    foreach (IElementDefinition<IBarLocationMark> bar in barElements)
                    {
                        IEdge edge = bar.Mark.Edge;
                        DoEdgeResult(data, edge, bar.Element, 0, loadComb, false);
                    }

                    // Supports are fetched again from the repository for each active combination,
                    // and each one gets one result per combination.
                    foreach (ILineSupport item in unitOfWork.LineSupportRepository.GetAll())
                    {
                        DoLineSupportResult(data, item, 0, loadComb);
                    }

                    foreach (IPointSupport item in unitOfWork.PointSupportRepository.GetAll())
                    {
                        DoPointSupportResult(data, item, 0, loadComb);
                    }
                }
            }
        }

        private void CreatePointResults(ResultAnalysis data)
        {
            // Builds one point result per point connection and active combination, using the first
            // edge result stored under the connection's Guid.
            foreach (IPointConnection pointConnection in unitOfWork.PointConnectionRepository.GetAll())
            {
                // Requires at least one element whose ShellBarId equals the connection's Guid; its
                // first node serves as the connection's node.
                Element element = GetElements(data, pointConnection.Guid)[0];
                // Node serial numbers are 1-based, so the node object is found later at Nodes[node
                // - 1]; for example, serial 7 reads Nodes[6].
                int node = element.SerialNumberOfNodeList[0];

                // Collects the ShellBarId of every bar that shares a node with the connection. The
                // same list object is then referenced by this connection's PointResult in every
                // combination.
                List<Guid> bars = new List<Guid>();

                // The loop starts at 1, skipping the first node. The inner loop bounds j by the
                // bar's own node count.
                for (int i = 1; i < element.NumberOfNodes; i++)
                {
                    foreach (Element bar in data.Elements)
                    {
                        if (bar.IsElementOfType(ElementType.Bar))
                        {
                            for (int j = 0; j < bar.NumberOfNodes; j++)
                            {
                                if (bar.SerialNumberOfNodeList[j] == element.SerialNumberOfNodeList[i])
                                {
                                    bars.Add(bar.ShellBarId);
                                }
                            }
                        }
                    }
                }


                foreach (LoadCombinationResult loadCombinationResult in data.LoadCombinations)
                {
                    if (loadCombinationResult.Active)
                    {
                        ILoadCombination loadComb = this.unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination);
                        ElementResult elementResult = null;
                        // When no edge result exists, elementResult stays null, and no
                        // point result is added for this combination.
                        if (loadCombinationResult.ElementResultEdges.ContainsKey(pointConnection.Guid))
                        {
                            // Only the first edge result registered for the connection is used;
                            // any later ones are ignored.
                            elementResult = loadCombinationResult.ElementResultEdges[pointConnection.Guid].First();
                        }
                        if (elementResult == null)
                        {
                            continue;
                        }

                        // The InternalForce block is a nested object initializer, so it sets Force
                        // and Moment on the object NodeEdgeResult already holds instead of
                        // creating a new one. Both values come from the first shear force entry of
                        // the chosen edge result.
                        PointResult pointResult = new PointResult()
                        {
                            PointConnectionId = pointConnection.Guid,
                            Point = pointConnection.Points[0],
                            NodeResult = new NodeEdgeResult
                            {
                                X            = 0,
                                InternalForce =
                                {
                                    Force  = elementResult.ShearForces[0].Force,
                                    Moment = elementResult.ShearForces[0].Moment
                                },
                                Node         = data.Nodes[node - 1]
                            },
                            Bars         = bars
                        };
                        loadCombinationResult.PointConnectionResults.Add(pointResult);
                    }
                }
            }
        }


        /// <summary>
        /// For each FEM shell, finds the nodes of its line-connection elements that bar elements
        /// also use, and returns one PointResult per such node. Each result is tagged with the
        /// edge's FEMGuid and the node's coordinate.
        /// </summary>
        private List<PointResult> CreatePointResultsForEdgeConnections(ResultAnalysis data)
        {
            IEnumerable<IElementDefinition<ICoverMark>> slabElements = elementJoinedMarkService.GetFEMShellElements();
            List<PointResult> pointsForOmegaFlanges = new List<PointResult>();


            foreach (IElementDefinition<ICoverMark> slab in slabElements)
            {

                List<Element> shells = GetElements(data, slab.Element.Guid);

                // results is recreated for every outer edge, so a node is deduplicated only within
                // one edge. All line-connection elements of the shell are scanned for each edge,
                // so the same node can appear once per outer edge.
                foreach (IEdge item in slab.Mark.Geometry.OuterGeometry.Edges)
                {
                    List<int> results = new List<int>();
                    foreach (Element shell in shells)
                    {
                        if (shell.IsElementOfType(ElementType.LineConnection))
                        {

                            for (int i = 0; i < shell.NumberOfNodes; i++)
                            {
                                int iResult = shell.SerialNumberOfNodeList[i];
                                if (!results.Contains(iResult))
                                {
                                    List<Guid> bars = new List<Guid>();

                                    foreach (Element bar in data.Elements)
                                    {
                                        if (bar.IsElementOfType(ElementType.Bar))
                                        {
                                            for (int j = 0; j < bar.NumberOfNodes; j++)
                                            {
                                                if (bar.SerialNumberOfNodeList[j] == shell.SerialNumberOfNodeList[i])
                                                {
                                                    bars.Add(bar.ShellBarId);
                                                }
                                            }
                                        }
                                    }
                                    // A node used by no bar produces no PointResult, but it is
                                    // still recorded in results so it is not scanned again for
                                    // this edge.
                                    if (bars.Count() > 0)
                                    {
                                        PointResult pr = new PointResult()
                                        {
                                            PointConnectionId = item.FEMGuid,
                                            Point = data.Nodes[iResult - 1].Coordinate,
                                            Bars = bars
                                        };
                                        pointsForOmegaFlanges.Add(pr);
                                    }
                                    results.Add(iResult);
                                }


                            }
                        }
                    }
                }

            }
            return pointsForOmegaFlanges;
        }

        /// <summary>
        /// Same node-sharing search as the edge-connection variant, but over Shell-type elements.
        /// Deduplication runs per slab, and results are tagged with the slab element's Guid.
        /// </summary>
        private List<PointResult> CreatePointResultsForSlabs(ResultAnalysis data)
        {
            IEnumerable<IElementDefinition<ICoverMark>> slabElements = elementJoinedMarkService.GetFEMShellElements();
            List<PointResult> pointsForOmegaFlanges = new List<PointResult>();


            foreach (IElementDefinition<ICoverMark> slab in slabElements)
            {
                List<int> results = new List<int>();
                List<Element> shells = GetElements(data, slab.Element.Guid);

                foreach (Element shell in shells)
                {
                    if (shell.IsElementOfType(ElementType.Shell))
                    {

                        for (int i = 0; i < shell.NumberOfNodes; i++)
                        {
                            int iResult = shell.SerialNumberOfNodeList[i];
                            if (!results.Contains(iResult))
                            {
                                List<Guid> bars = new List<Guid>();

                                foreach (Element bar in data.Elements)
                                {
                                    if (bar.IsElementOfType(ElementType.Bar))
                                    {
                                        for (int j = 0; j < bar.NumberOfNodes; j++)
                                        {
                                            if (bar.SerialNumberOfNodeList[j] == shell.SerialNumberOfNodeList[i])
                                            {
                                                bars.Add(bar.ShellBarId);
                                            }
                                        }
                                    }
                                }
                                if (bars.Count() > 0)
                                {
                                    PointResult pr = new PointResult()
                                    {
                                        PointConnectionId = slab.Element.Guid,
                                        Point = data.Nodes[iResult - 1].Coordinate,
                                        Bars = bars
                                    };
                                    pointsForOmegaFlanges.Add(pr);
                                }
                                results.Add(iResult);
                            }
                        }
                    }
                }

            }
            return pointsForOmegaFlanges;
        }


        /// <summary>
        /// Numbers only edges that have a connection type: outer contour first, then holes in
        /// order. This is the same counting ChangeFEMGuidToShellGuid uses for EdgeIndex, so edge
        /// results and elements share one index.
        /// </summary>
        private void CreateSlabEdgeResults(ResultAnalysis data, ILoadCombination loadCombination, IEnumerable<IElementDefinition<ICoverMark>> elements)
        {
            foreach (IElementDefinition<ICoverMark> element in elements)
            {
                int edgeIndex = 0;

                foreach (IEdge edge in element.Mark.Geometry.OuterGeometry.Edges)
                {
                    if (edge.EdgeConnectionType != Guid.Empty)
                    {
                        // The outer contour passes its own winding; holes below pass theirs, which
                        // can differ.
                        DoEdgeResult(data, edge, element.Element, edgeIndex, loadCombination, element.Mark.Geometry.OuterGeometry.Clockwise());
                        edgeIndex++;
                    }
                }

                foreach (IContour contour in element.Mark.Geometry.Holes)
                {
                    foreach (IEdge contourEdge in contour.Edges)
                    {
                        if (contourEdge.EdgeConnectionType != Guid.Empty)
                        {
                            DoEdgeResult(data, contourEdge, element.Element, edgeIndex, loadCombination, contour.Clockwise());
                            edgeIndex++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates one edge result for the given combination. The shape is taken from the edge
        /// type, and positions are converted from the element's local frame to model coordinates.
        /// </summary>
        private void DoEdgeResult(
            ResultAnalysis data,
            IEdge edge,
            IElement element,
            int edgeIndex,
            ILoadCombination loadComb,
            bool clockwise)
        {
            // Edge points are stored in the element's local frame and are turned into model
            // coordinates through the element's quaternion and placement.
            Point3D pointInModel = edge.Points[0].TransformLocalToGlobal(element.Quaternion, element.Placement);
            switch (edge.EdgeType)
            {
                case Domain.DataTransferObject.Enums.EdgeType.Line:
                    // A straight edge needs only its two transformed endpoints, so the arc fields
                    // are passed as false and zeros.
                    Point3D endPointInModel = edge.Points[1].TransformLocalToGlobal(element.Quaternion, element.Placement);

                    // create edge result (from first point to last) for every edge and for every elementResult
                    data.CreateEdgeResult(edge.EdgeConnectionType != Guid.Empty, element.Guid, edgeIndex, edge.MovingLocal, pointInModel, endPointInModel, element.Quaternion, element.Placement, loadComb.Guid, false, 0, 0, 0, true);
                    break;
                // An arc passes no end point; its extent comes from the radius and the start and
                // end angles, with the contour's winding.
                case Domain.DataTransferObject.Enums.EdgeType.Arc:

                    // create edge result (from first point to last) for every edge and for every elementResult
                    data.CreateEdgeResult(edge.EdgeConnectionType != Guid.Empty, element.Guid, edgeIndex, edge.MovingLocal, pointInModel, null, element.Quaternion, element.Placement, loadComb.Guid, true, edge.Radius, edge.StartAngle, edge.EndAngle, clockwise);
                    break;
                // A circle is passed as a full arc from 0 to 2π.
                case Domain.DataTransferObject.Enums.EdgeType.Circle:

                    // create edge result (from first point to last) for every edge and for every elementResult
                    data.CreateEdgeResult(edge.EdgeConnectionType != Guid.Empty, element.Guid, edgeIndex, edge.MovingLocal, pointInModel, null, element.Quaternion, element.Placement, loadComb.Guid, true, edge.Radius, 0, 2 * Math.PI, clockwise);
                    break;
                // Any other edge type produces no edge result.
                default:
                    break;
            }
        }

        /// <summary>
        /// Creates one result per line support and combination from the support's start and end
        /// points, always with index 0.
        /// </summary>
        private void DoLineSupportResult(
            ResultAnalysis data,
            ILineSupport support,
            int edgeIndex,
            ILoadCombination loadComb)
        {
            data.CreateLineSupportEdgeResult(
                support.Guid,
                0,
                support.Start,
                support.End,
                loadComb.Guid);
        }

        /// <summary>
        /// Creates one result per point support and combination at the support's position, always
        /// with index 0.
        /// </summary>
        private void DoPointSupportResult(
            ResultAnalysis data,
            IPointSupport support,
            int edgeIndex,
            ILoadCombination loadComb)
        {
            data.CreatePointSupportEdgeResult(
                support.Guid,
                0,
                support.Position,
                loadComb.Guid);
        }

        /// <summary>
        /// Assigns each line-connection element the Guid of the shell it borders and the index of
        /// its connected edge, matching purely by order. The model's slab, fictitious and panel
        /// edges are walked in the same sequence as the elements in the result list. Runs of line
        /// connections directly after a Shell or FictiousShell element are consumed against the
        /// current shell's edges.
        /// </summary>
        private void ConnectResultAnalysisToLineConnectionElements(ResultAnalysis data)
        {
            List<IElementDefinition<ICoverMark>> slabElements = elementJoinedMarkService.GetSlabElementsAsCoverMarks().ToList();
            List<IElementDefinition<ICoverMark>> fictitiousAndPanelElements = elementJoinedMarkService.GetFictitiousAndPanelShellElements().ToList();
            bool lineConnectionBeforeShell = false;

            if (slabElements.Count + fictitiousAndPanelElements.Count > 0)
            {
                // m and p index the current slab and fictitious/panel mark, k and j the position
                // in that mark's edge list, and n and o the connected-edge counter stored as
                // EdgeIndex.
                int m = 0, p = 0, j = 0, k = 0, n = 0, o = 0;
                bool start = true;
                bool isFictitious = false;
                List<IEdge> edges = new List<IEdge>();
                List<bool> holes = new List<bool>();
                List<IEdge> edges2 = new List<IEdge>();
                List<bool> holes2 = new List<bool>();
                if (slabElements.Count > 0)
                {
                    edges = GetShellEdges(slabElements[m].Mark.Geometry);
                    holes = IsShellHoles(slabElements[m].Mark.Geometry);
                }
                else
                {
                    edges = new List<IEdge>();
                    holes = new List<bool>();
                }
                if (fictitiousAndPanelElements.Count > 0)
                {
                    edges2 = GetShellEdges(fictitiousAndPanelElements[p].Mark.Geometry);
                    holes2 = IsShellHoles(fictitiousAndPanelElements[p].Mark.Geometry);
                }
                else
                {
                    edges2 = new List<IEdge>();
                    holes2 = new List<bool>();
                }
                Point3D endNode = new Point3D();
                // isFictitious follows the most recent shell element type.
                // lineConnectionBeforeShell opens a run on a shell element, stays set across line
                // connections, and is cleared by any other type.
                foreach (Element elem in data.Elements)
                {
                    if (elem.ElementType == ElementType.FictiousShell)
                    {
                        isFictitious = true;
                    }
                    if (elem.ElementType == ElementType.Shell)
                    {
                        isFictitious = false;
                    }
                    if (elem.ElementType == ElementType.Shell || elem.ElementType == ElementType.FictiousShell)
                    {
                        lineConnectionBeforeShell = true;
                    }
                    else if (elem.ElementType != ElementType.LineConnection)
                    {
                        lineConnectionBeforeShell = false;
                    }
                    if (elem.ElementType == ElementType.LineConnection && lineConnectionBeforeShell == true)
                    {
                        if (isFictitious)
                        {
                            // When the edge position has run past the current mark's edges,
                            // InckShell moves on to the next mark and resets the position and
                            // counter.
                            j = InckShell(j, ref edges2, ref p, ref o, ref holes2, fictitiousAndPanelElements);
                            // Skips edges without a connection type, rolling over to the next mark
                            // when needed, until a connected edge is found or the marks run out.
                            do
                            {
                                if (edges2[j].EdgeConnectionType == Guid.Empty)
                                {
                                    j++;
                                    start = true;
                                    j = InckShell(j, ref edges2, ref p, ref o, ref holes2, fictitiousAndPanelElements);
                                }

                            } while (edges2[j].EdgeConnectionType == Guid.Empty && p < fictitiousAndPanelElements.Count);
                            // Past the last mark, the element is left unassigned.
                            if (p < fictitiousAndPanelElements.Count)
                            {
                                elem.ShellBarId = fictitiousAndPanelElements[p].Element.Guid;
                                elem.EdgeIndex = o;
                                // Returns the edge position, advanced by one when this element
                                // ends the current edge; o is advanced alongside it.
                                j = FindNextLineConnectionElement(data, edges2[j], j, elem, fictitiousAndPanelElements[p].Element, holes2[j], ref o, ref start, ref endNode);
                                // Once no connected edges remain on this mark, the run ends, so
                                // the following line connections wait for the next shell element.
                                if (ShellIsEnded(j, edges2))
                                {
                                    lineConnectionBeforeShell = false;
                                }
                            }

                        }
                        else
                        {
                            k = InckShell(k, ref edges, ref m, ref n, ref holes, slabElements);

                            do
                            {
                                if (edges[k].EdgeConnectionType == Guid.Empty)
                                {
                                    k++;
                                    start = true;
                                    k = InckShell(k, ref edges, ref m, ref n, ref holes, slabElements);
                                }

                            } while (edges[k].EdgeConnectionType == Guid.Empty && m < slabElements.Count);
                            if (m < slabElements.Count)
                            {
                                elem.ShellBarId = slabElements[m].Element.Guid;
                                elem.EdgeIndex = n;
                                k = FindNextLineConnectionElement(data, edges[k], k, elem, slabElements[m].Element, holes[k], ref n, ref start, ref endNode);
                                if (ShellIsEnded(k, edges))
                                {
                                    lineConnectionBeforeShell = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when l is past the end or every edge from l on has no connection type. For
        /// example, with 5 edges and l = 3, two empty edges at 3 and 4 give 2 == 5 - 3, so the
        /// result is true.
        /// </summary>
        private bool ShellIsEnded(int l, List<IEdge> edges)
        {
            if(l >= edges.Count)
            {
                return true;
            }
            int i = 0;
            for (int k = l; k < edges.Count; k++)
            {
                if(edges[k].EdgeConnectionType == Guid.Empty)
                {
                    i++;
                }
            }
            if(i == edges.Count - l)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Groups consecutive bar-type elements into runs and assigns each run to a beam/column,
        /// fictitious bar or truss element by order. A run closes when
        /// FindNextLineConnectionElement reports that its last element reached the mark edge's end.
        /// </summary>
        private void ConnectResultAnalysisToBarElements(ResultAnalysis data)
        {
            List<IElementDefinition<IBarMark>> barElements = elementJoinedMarkService.GetBeamColumnElements().ToList();
            List<IElementDefinition<IFictitiousBarMark>> fictitiousBarElements = elementJoinedMarkService.GetFictitiousBarElements().ToList();
            List<IElementDefinition<IBarMark>> trussElements = elementJoinedMarkService.GetTrussElements().ToList();

            if (barElements.Count + fictitiousBarElements.Count + trussElements.Count > 0)
            {
                // i, tre and fictitiouEdge become 1 when the current run of the matching kind is
                // complete. ele, tr and fictitiouEle index the next mark of each kind, and ed,
                // start and endNode are shared by all three kinds.
                int fictitiouEle = 0, ele = 0, tr = 0, fictitiouEdge = 0, ed = 0, tre = 0, i = 0;
                bool start = true;
                // Requires at least one bar-type element in Elements, because the first one in the
                // filtered list starts the first run.
                Element firstElem = data.Elements.Where(x => x.IsElementOfType(ElementType.Bar)).ToList()[0];
                Element prevElem = data.Elements.Where(x => x.IsElementOfType(ElementType.Bar)).ToList()[0];
                Point3D endNode = new Point3D();
                foreach (Element elem in data.Elements)
                {
                    if (elem.IsElementOfType(ElementType.Bar))
                    {
                        // A completed run is flushed on the next bar element: from firstElem to
                        // prevElem, all get the mark's Guid, the mark index advances, and a new
                        // run starts at the current element.
                        if (i == 1)
                        {
                            UpdateElements(data.Elements, firstElem, prevElem, barElements[ele].Element.Guid);
                            ele++; i = 0;
                            firstElem = elem;
                        }
                        if (fictitiouEdge == 1)
                        {
                            UpdateElements(data.Elements, firstElem, prevElem, fictitiousBarElements[fictitiouEle].Element.Guid);
                            fictitiouEle++; fictitiouEdge = 0;
                            firstElem = elem;
                        }
                        if (tre == 1)
                        {
                            UpdateElements(data.Elements, firstElem, prevElem, trussElements[tr].Element.Guid);
                            tr++; tre = 0;
                            firstElem = elem;
                        }

                        // Plain bars are checked against beam/column edges, and trusses against
                        // truss edges.
                        if (ele < barElements.Count && elem.ElementType == ElementType.Bar)
                        {
                            i = FindNextLineConnectionElement(data, barElements[ele].Mark.Edge, i, elem, barElements[ele].Element, false, ref ed, ref start, ref endNode);
                        }
                        if (tr < trussElements.Count && elem.ElementType == ElementType.Truss)
                        {
                            tre = FindNextLineConnectionElement(data, trussElements[tr].Mark.Edge, tre, elem, trussElements[tr].Element, false, ref ed, ref start, ref endNode);
                        }
                        // Fictitious bars are only tried while the current beam/column run has not
                        // just completed.
                        if (fictitiouEle < fictitiousBarElements.Count && i == 0 && elem.ElementType == ElementType.Bar)
                        {
                            fictitiouEdge = FindNextLineConnectionElement(data, fictitiousBarElements[fictitiouEle].Mark.Edge, fictitiouEdge, elem, fictitiousBarElements[fictitiouEle].Element, false, ref ed, ref start, ref endNode);
                        }
                        prevElem = elem;
                    }
                }
                // Flushes a run that was completed by the last bar element, since no further
                // element triggers it inside the loop.
                if (i == 1)
                {
                    UpdateElements(data.Elements, firstElem, prevElem, barElements[ele].Element.Guid);
                }
                if (fictitiouEdge == 1)
                {
                    UpdateElements(data.Elements, firstElem, prevElem, fictitiousBarElements[fictitiouEle].Element.Guid);
                }
                if (tre == 1)
                {
                    UpdateElements(data.Elements, firstElem, prevElem, trussElements[tr].Element.Guid);
                }

            }

        }

        /// <summary>
        /// Walks the list in order and gives every element from startelement through endelement,
        /// inclusive, the Guid and edge index 0. If endelement comes before startelement, or
        /// startelement is not in the list, nothing is assigned.
        /// </summary>
        private void UpdateElements(List<Element> elements, Element startelement, Element endelement, Guid guid)
        {
            bool start = false, end = false;
            foreach (Element elem in elements)
            {
                if (elem == startelement)
                {
                    start = true;
                }
                if (start && !end)
                {
                    elem.ShellBarId = guid;
                    elem.EdgeIndex = 0;
                }
                if (elem == endelement)
                {
                    end = true;
                }
            }
        }

        /// <summary>
        /// Replaces a bar's ShellBarId with the element Guid of the bar location mark whose mark
        /// Guid it currently holds. A bar with no matching mark keeps its value.
        /// </summary>
        private void ChangeBarMarkGuidToGuid(ResultAnalysis data)
        {
            List<IElementDefinition<IBarLocationMark>> barElements = elementJoinedMarkService.GetAllBarElements().ToList();
            foreach (Element e in data.Elements)
            {
                if (e.IsElementOfType(ElementType.Bar))
                {
                    foreach (IElementDefinition<IBarLocationMark> bar in barElements)
                    {
                        if (bar.Mark.Guid == e.ShellBarId)
                        {
                            e.ShellBarId = bar.Element.Guid;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups line-connection elements by their current ShellBarId, which holds the file-155
        /// Guid. For each shell mark it walks the edges, outer contour then holes, and assigns the
        /// shell's element Guid to the group whose key equals a connected edge's FEMGuid. EdgeIndex
        /// counts only connected edges; for example, edges A connected, B not, C connected give A
        /// index 0 and C index 1.
        /// </summary>
        private void ChangeFEMGuidToShellGuid(ResultAnalysis data)
        {
            List<IElementDefinition<ICoverMark>> shellElements = elementJoinedMarkService.GetShellElements().ToList();
            IEnumerable<Element> elements = data.Elements.Where(x => x.IsElementOfType(ElementType.LineConnection));
            Dictionary<Guid, List<Element>> dictionaryElem = new Dictionary<Guid, List<Element>>();
            foreach(Element e in elements)
            {
                if (dictionaryElem.ContainsKey(e.ShellBarId))
                {
                    dictionaryElem[e.ShellBarId].Add(e);
                }
                else
                {
                    dictionaryElem.Add(e.ShellBarId, new List<Element>() { e });
                }
            }
            foreach (IElementDefinition<ICoverMark> mark in shellElements)
            {
                List<IEdge> edges = GetShellEdges(mark.Mark.Geometry);
                int j = 0;
                foreach (IEdge edge in edges)
                {
                    if(edge.EdgeConnectionType != Guid.Empty)
                    {
                        // The dictionary indexer throws KeyNotFoundException when a connected edge
                        // has no line-connection elements with its FEMGuid, which ends the load in
                        // the caller's catch.
                        foreach (Element elem in dictionaryElem[edge.FEMGuid])
                        {
                            elem.ShellBarId = mark.Element.Guid;
                            elem.EdgeIndex = j;
                        }
                        j++;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether element ends the current edge. If so, it increments the edge position l
        /// and counter m and sets start, so the next element begins a new edge; l is returned.
        /// </summary>
        private static int FindNextLineConnectionElement(ResultAnalysis data, IEdge edge, int l, Element element, IElement elem, bool hole, ref int m, ref bool start, ref Point3D endNode)
        {
            switch (edge.EdgeType)
            {
                case Domain.DataTransferObject.Enums.EdgeType.Line:
                    // A straight edge ends when the element's last node lies within 0.001 of the
                    // edge's last point in model coordinates.
                    if (data.Nodes[element.SerialNumberOfNodeList[element.NumberOfNodes - 1] - 1].Coordinate.LengthToPoint(edge.Points[edge.Points.Count - 1].TransformLocalToGlobal(elem.Quaternion, elem.Placement)) < 0.001)
                    {
                        l++;
                        m++;
                        start = true;
                    }
                    break;
                case Domain.DataTransferObject.Enums.EdgeType.Circle:
                    // On the first element of a circle, the target is its own first node, so the
                    // circle ends when an element's third node returns to that point.
                    if (start)
                    {
                        endNode = new Point3D(data.Nodes[element.SerialNumberOfNodeList[0] - 1].Coordinate.X, data.Nodes[element.SerialNumberOfNodeList[0] - 1].Coordinate.Y, data.Nodes[element.SerialNumberOfNodeList[0] - 1].Coordinate.Z);
                    }
                    start = Incl(data, element, endNode, ref l, ref m, 0.001);
                    break;
                case Domain.DataTransferObject.Enums.EdgeType.Arc:
                    // On the first element of an arc, the target end point is computed once and
                    // kept in endNode for the following elements.
                    if (start)
                    {
                        endNode = FindEndNodeArc(data, element, edge, elem, hole);
                    }
                    start = Incl(data, element, endNode, ref l, ref m, 0.001);
                    break;
            }
            return l;
        }

        /// <summary>
        /// Computes the arc's end point in model coordinates. The start node's angle on the circle
        /// plus the arc's sweep gives angle, and the point lies Radius away from edge.Points[0] at
        /// 2π − angle in the local plane. For example, angle π/2 gives the offset (0, −Radius).
        /// </summary>
        private static Point3D FindEndNodeArc(ResultAnalysis data, Element element, IEdge edge, IElement elem, bool hole)
        {
            Node startNode = data.Nodes[element.SerialNumberOfNodeList[0] - 1];
            double angle = ResultAnalysisFunctions.AngleInCircle(edge.Points[0].TransformLocalToGlobal(elem.Quaternion, elem.Placement), startNode, elem.Quaternion, elem.Placement, hole, 0) + edge.EndAngle - edge.StartAngle;
            Point2D pointNotRot = new Point2D(edge.Points[0].X + edge.Radius * Math.Cos(2 * Math.PI - angle), edge.Points[0].Y + edge.Radius * Math.Sin(2 * Math.PI - angle));
            return pointNotRot.TransformLocalToGlobal(elem.Quaternion, elem.Placement);
        }

        /// <summary>
        /// Compares the element's third node with endNode within tolerance. A match advances l and
        /// m and returns true so the next element starts a new edge; otherwise start becomes false.
        /// </summary>
        private static bool Incl(ResultAnalysis data, Element element, Point3D endNode, ref int l, ref int m, double tolerance)
        {
            bool start;
            if (data.Nodes[element.SerialNumberOfNodeList[2] - 1].Coordinate.LengthToPoint(endNode) < tolerance)
            {
                l++;
                m++;
                start = true;
            }
            else
            {
                start = false;
            }
            return start;
        }

        /// <summary>
        /// Moves to the next mark only when l has passed the end of the edge list, resetting l and
        /// the counter m to 0. The edges and holes lists are reloaded while marks remain; otherwise
        /// l is returned unchanged.
        /// </summary>
        private static int InckShell(int l, ref List<IEdge> edges, ref int k, ref int m, ref List<bool> holes, List<IElementDefinition<ICoverMark>> slabAndPanelElements)
        {
            var shellElements = slabAndPanelElements;

            if (l >= edges.Count)
            {
                k++;
                l = 0;
                m = 0;
                if (k < shellElements.ToList().Count)
                {
                    edges = GetShellEdges(shellElements[k].Mark.Geometry);
                    holes = IsShellHoles(shellElements[k].Mark.Geometry);
                }
            }

            return l;
        }

        /// <summary>
        /// Lists the outer contour's edges first, then each hole's edges in order. This is the
        /// order used for both edge positions and connected-edge numbering.
        /// </summary>
        private static List<IEdge> GetShellEdges(IGeometry geometry)
        {
            List<IEdge> edges = new List<IEdge>();
            edges.AddRange(geometry.OuterGeometry.Edges);
            foreach (var item in geometry.Holes)
            {
                edges.AddRange(item.Edges);
            }
            return edges;
        }

        /// <summary>
        /// Builds a list parallel to GetShellEdges: false for each outer edge and true for each
        /// hole edge, so index k answers whether edge k lies on a hole.
        /// </summary>
        private static List<bool> IsShellHoles(IGeometry geometry)
        {
            List<bool> edges = geometry.OuterGeometry.Edges.Select(edge => false).ToList();
            foreach (var item in geometry.Holes)
            {
                edges.AddRange(item.Edges.Select(edge => true));
            }
            return edges;
        }

        /// <summary>
        /// Linear scan returning every element whose ShellBarId equals the Guid, in list order; the
        /// list is empty when none match.
        /// </summary>
        private static List<Element> GetElements(ResultAnalysis data, Guid guid)
        {
            List<Element> elements = new List<Element>();
            foreach (Element element in data.Elements)
            {
                if (element.ShellBarId == guid)
                {
                    elements.Add(element);
                }

            }
            return elements;
        }
    }
}
