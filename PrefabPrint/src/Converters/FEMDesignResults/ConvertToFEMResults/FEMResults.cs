/*
 * Reads FEM-Design analysis results through LoadFEMResults and rebuilds the stored result data
 * from them. GetFEMResults first clears every result and cover-load repository. It then checks
 * element counts from the analysis against the model repositories and turns each active,
 * consistent load combination into FEMResult, BarShellResult and PointSupportResult records. Cover
 * point and line loads are stored as well. If any check fails, the errors are shown and logged and
 * the freshly written results are wiped again. Assigned point loads and loads carried over from
 * other planes are added afterwards, whatever the outcome of the checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Converter.Results;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Definition;
using PrefabPrint.Converters.FEMDesignResults.ConvertToDimensionResults;
using PrefabPrint.Converters.FEMDesignResults.FEMResult;
using FEMResultModel = Domain.Models.Dimension.FEMResult.FEMResult;

namespace PrefabPrint.Converters.FEMDesignResults.ConvertToFEMResults
{
    public class FEMResults : IFEMResults
    {
        /// <summary>
        /// The unit of work supplies every repository read and written here, both the model
        /// (elements, supports, connections, load combinations) and the result stores that
        /// GetFEMResults empties and refills.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IElementService elementService;
        private readonly SimplifyCoverLineLoads simplifyCoverLineLoads;
        private readonly LoadFEMResults loadFEMResults;
        /// <summary>
        /// The three error builders are recreated at the start of each GetFEMResults call, so
        /// messages never carry over between runs. The private Add* methods append to them and must
        /// only run after that reset.
        /// </summary>
        private StringBuilder errorFEMResults;
        private StringBuilder errorLoadCombinations;
        private StringBuilder errorCode;
        private readonly AssignedPointLoads.BarResultAddFEMDesignAssignedLoad barResultAddFEMDesignAssignedLoad;
        private readonly LoadsFromOtherPlanes loadsFromOtherPlanes;

        public FEMResults(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService,
            IElementService elementService, SimplifyCoverLineLoads simplifyCoverLineLoads,
            LoadFEMResults loadFEMResults, AssignedPointLoads.BarResultAddFEMDesignAssignedLoad barResultAddFEMDesignAssignedLoad,
            LoadsFromOtherPlanes loadsFromOtherPlanes)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.elementService = elementService;
            this.simplifyCoverLineLoads = simplifyCoverLineLoads;
            this.loadFEMResults = loadFEMResults;
            this.barResultAddFEMDesignAssignedLoad = barResultAddFEMDesignAssignedLoad;
            this.loadsFromOtherPlanes = loadsFromOtherPlanes;
        }

        public void GetFEMResults(IEnumerable<IPointLoad> pointLoadsAssignedToElement)
        {
            // These builders must be reset before anything else, because AddLoadCombinationResult
            // and AddEdgeResult append to them during the loops below.
            errorLoadCombinations = new StringBuilder();
            errorFEMResults = new StringBuilder();
            errorCode = new StringBuilder();
            // A non-empty out string means loading reported a problem. It is shown right away, but
            // processing still continues; resultAnalysis may then be null, and the whole result
            // block below is skipped.
            var resultAnalysis = loadFEMResults.LoadFEMResultsFiles(out string result);

            if (!string.IsNullOrEmpty(result))
            {
                ShowError("Error in getting results from FEMDesign", new StringBuilder().AppendLine(result));
            }

            // Old results are cleared before counting and filling, so each run starts from empty
            // stores. If resultAnalysis is null, these stores simply stay empty.
            unitOfWork.FEMResultRepository.RemoveAll();
            unitOfWork.BarShellResultRepository.RemoveAll();
            unitOfWork.CoverLineLoadRepository.RemoveAll();
            unitOfWork.CoverPointLoadRepository.RemoveAll();
            unitOfWork.PointSupportResultRepository.RemoveAll();

            var numberOfEdgeConnections = NumberOfEdgeConnections();
            // Ordinary bars and fictitious bars are counted together because both are checked
            // against one combined figure from the analysis.
            var numberOfBars = unitOfWork.BarRepository.GetAll().ToList().Count + unitOfWork.FictitiousBarRepository.GetAll().ToList().Count;
            var numberOfSlabs = unitOfWork.SlabRepository.GetAll().ToList().Count;
            var numberOfPanels = unitOfWork.PanelRepository.GetAll().ToList().Count;
            var numberOfPointConnections = unitOfWork.PointConnectionRepository.GetAll().ToList().Count;
            var numberOfFictitiousShells = unitOfWork.FictitiousShellRepository.GetAll().Count();
            var numberOfLineSupports = unitOfWork.LineSupportRepository.GetAll().Count();
            var numberOfPointSupports = unitOfWork.PointSupportRepository.GetAll().Count();

            if (resultAnalysis != null)
            {
                // Each check compares counts from the analysis data with the repository counts. A
                // mismatch only records a message: loading continues, and the recorded error later
                // triggers the wipe at the end of the method.
                if (resultAnalysis.DataItem[160] + resultAnalysis.DataItem[168] != numberOfBars)
                {
                    errorFEMResults.AppendLine("Wrong number of bars compared to FEM-Design calculation");
                }

                // Slabs, panels and fictitious shells together must match the sum of the two shell
                // entries in the analysis data.
                if (resultAnalysis.DataItem[177] + resultAnalysis.DataItem[178] != numberOfSlabs + numberOfPanels + numberOfFictitiousShells)
                {
                    errorFEMResults.AppendLine("Wrong number of shells compared to FEM-Design calculation");
                }

                var six = resultAnalysis.DataItem[193];
                if (resultAnalysis.DataItem[192] != numberOfPointConnections)
                {
                    errorFEMResults.AppendLine("Wrong number of pointconnections compared to FEM-Design calculation");
                }

                if (resultAnalysis.DataItem[191] != numberOfPointSupports)
                {
                    errorFEMResults.AppendLine("Wrong number of pointsupports compared to FEM-Design calculation");
                }

                if (resultAnalysis.DataItem[190] != numberOfLineSupports)
                {
                    errorFEMResults.AppendLine("Wrong number of linesupports compared to FEM-Design calculation");
                }

                // Every combination, active or not, passes through AddLoadCombinationResult first.
                // Its flags and error codes are therefore recorded before the Active filter below
                // skips inactive combinations.
                foreach (var loadCombinationResult in resultAnalysis.LoadCombinations)
                {
                    AddLoadCombinationResult(loadCombinationResult);
                    if (!loadCombinationResult.Active)
                    {
                        continue;
                    }

                    // This is an else-if chain, so only the first mismatching category is reported
                    // for a combination, and none of its results are stored. For example, if the
                    // bar count differs, a wrong line-support count in the same combination goes
                    // unreported.
                    if (loadCombinationResult.BarEdgeResults.Count != numberOfBars)
                    {
                        // The shell check uses numberOfEdgeConnections, the total of edge
                        // connections over shell marks, rather than the shell count checked above.
                        errorFEMResults.AppendLine("Load combination: " + unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name + " Wrong number of bars compared to FEM-Design calculation");
                    }
                    else if (loadCombinationResult.LineConnectionEdgeResults.Count != numberOfEdgeConnections)
                    {
                        errorFEMResults.AppendLine("Load combination: " + unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name + " Wrong number of shells compared to FEM-Design calculation");
                    }
                    else if (loadCombinationResult.PointConnectionResults.Count != numberOfPointConnections)
                    {
                        errorFEMResults.AppendLine("Load combination: " + unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name + " Wrong number of point connections compared to FEM-Design calculation");
                    }
                    else if (loadCombinationResult.PointSupportEdgeResults.Count != numberOfPointSupports)
                    {
                        errorFEMResults.AppendLine("Load combination: " + unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name + " Wrong number of point supports compared to FEM-Design calculation");
                    }
                    else if (loadCombinationResult.LineSupportEdgeResults.Count != numberOfLineSupports)
                    {
                        errorFEMResults.AppendLine("Load combination: " + unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name + " Wrong number of line supports compared to FEM-Design calculation");
                    }
                    else
                    {
                        // Bar edges, line connection edges, line support edges and point support
                        // edges all go through AddEdgeResult, which stores each as a FEMResult.
                        // Point connections go through AddPointResult instead and become
                        // BarShellResults.
                        foreach (var bar in loadCombinationResult.BarEdgeResults)
                        {
                            AddEdgeResult(loadCombinationResult, bar);
                        }

                        foreach (var bar in loadCombinationResult.LineConnectionEdgeResults)
                        {
                            AddEdgeResult(loadCombinationResult, bar);
                        }

                        foreach (var bar in loadCombinationResult.PointConnectionResults)
                        {
                            AddPointResult(loadCombinationResult, bar);
                        }

                        foreach (var bar in loadCombinationResult.LineSupportEdgeResults)
                        {
                            AddEdgeResult(loadCombinationResult, bar);
                        }

                        foreach (var bar in loadCombinationResult.PointSupportEdgeResults)
                        {
                            AddEdgeResult(loadCombinationResult, bar);
                        }
                    }
                }

                // Each cover section is reduced to a single force point load built from its start
                // direction, position and value. The end values are not used for point loads.
                if (resultAnalysis.CoverPointLoads != null)
                {
                    foreach (var loadCaseResult in resultAnalysis.CoverPointLoads)
                    {
                        foreach (var coverResult in loadCaseResult.CoverResults)
                        {
                            foreach (var sectionResult in coverResult.SectionResults)
                            {
                                PointLoad pointLoad = new PointLoad
                                {
                                    Direction = sectionResult.StartDirection,
                                    Placement = sectionResult.StartPosition,
                                    Value = sectionResult.StartLoad,
                                    LoadType = Domain.DataTransferObject.Enums.LoadType.Force,
                                    LoadCaseGuid = loadCaseResult.LoadCase,
                                    Guid = Guid.NewGuid(),
                                    AssignedToElementGuid = coverResult.ShellBarId
                                };
                                // A new Guid is generated for every load, so running GetFEMResults
                                // again never clashes with earlier loads. The RemoveAll at the top
                                // has already cleared those.
                                unitOfWork.CoverPointLoadRepository.Add(pointLoad);
                            }
                        }
                    }
                }

                if (resultAnalysis.CoverLineLoads != null)
                {
                    foreach (var loadCaseResult in resultAnalysis.CoverLineLoads)
                    {
                        foreach (var lineResult in loadCaseResult.CoverResults)
                        {
                            // Each section of a cover becomes one LineLoad3D with start and end
                            // values. The whole list for that cover goes through
                            // MergeCoverLineLoads before storage, so the stored count can be lower
                            // than the section count.
                            var lines = lineResult.SectionResults.Select(sectionResult => new LineLoad3D
                            {
                                Direction = sectionResult.StartDirection,
                                Start = sectionResult.StartPosition,
                                End = sectionResult.EndPosition,
                                StartValue = sectionResult.StartLoad,
                                EndValue = sectionResult.EndLoad,
                                LoadType = Domain.DataTransferObject.Enums.LoadType.Force,
                                LoadCaseGuid = loadCaseResult.LoadCase,
                                Guid = Guid.NewGuid(),
                                AssignedToElementGuid = lineResult.ShellBarId
                            }).Cast<ILineLoad3D>().ToList();

                            unitOfWork.CoverLineLoadRepository.AddRange(simplifyCoverLineLoads.MergeCoverLineLoads(lines));
                        }
                    }
                }
            }

            // Nonzero calculation error codes are only reported. Unlike the count errors, they do
            // not cause the stored results to be removed.
            if (errorCode.Length != 0)
            {
                ShowError("Error in FEM-Design in calculation of loadcombination", errorCode);
            }

            // Any count or range error discards everything written during this run, including
            // cover loads. The combination flags already copied onto the LoadCombination entities
            // are not rolled back.
            if (errorFEMResults.Length != 0)
            {
                ShowError("Error in getting localX in FEMResult", errorFEMResults);
                unitOfWork.FEMResultRepository.RemoveAll();
                unitOfWork.BarShellResultRepository.RemoveAll();
                unitOfWork.CoverPointLoadRepository.RemoveAll();
                unitOfWork.CoverLineLoadRepository.RemoveAll();
                unitOfWork.PointSupportResultRepository.RemoveAll();
            }

            // These steps run even after the wipe above or when no analysis was loaded, so
            // assigned loads and loads from other planes are always written to the result stores.
            barResultAddFEMDesignAssignedLoad.AddAssignedPointLoadsToBarResults(pointLoadsAssignedToElement);
            AddBarShellResults();
        }

        /// <summary>
        /// Delegates to LoadFEMResults and performs no result processing of its own.
        /// </summary>
        public long GetFileSize()
        {
            return loadFEMResults.GetSize();
        }

        /// <summary>
        /// Copies the analysis flags of one combination onto its LoadCombination entity and gathers
        /// its messages. Each lookup uses LoadCombinationRepository.Get with the combination Guid
        /// from the analysis.
        /// </summary>
        private void AddLoadCombinationResult(LoadCombinationResult loadCombinationResult)
        {
            // Active combinations without the Uplift flag are listed in errorLoadCombinations,
            // which is kept separate from the builders that are shown to the user.
            if (!loadCombinationResult.Uplift && loadCombinationResult.Active)
            {
                errorLoadCombinations.AppendLine(
                    "Load combination: " +
                    unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name);
            }

            // ErrorCode can hold several entries. Each nonzero entry adds its own line, so a
            // combination with codes 0, 3 and 7 adds two lines, for 3 and for 7.
            foreach (var errorNumber in loadCombinationResult.ErrorCode)
            {
                if (errorNumber != 0)
                {
                    errorCode.AppendLine("Load combination: " +
                                         unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination)
                                             .Name + " " + $"ErrorCode = {errorNumber}");
                }
            }

            // The entity from the repository is changed in place, so these flag values are what
            // later reads of this load combination see.
            var loadCombination = unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination);
            loadCombination.Active = loadCombinationResult.Active;
            loadCombination.Crack = loadCombinationResult.Crack;
            loadCombination.Uplift = loadCombinationResult.Uplift;
            loadCombination.Plastic = loadCombinationResult.Plastic;
            loadCombination.SecondOrder = loadCombinationResult.SecondOrder;
            loadCombination.ImpShape = loadCombinationResult.ImpShape;
            loadCombination.ConstructionStage = loadCombinationResult.ConstructionStage;
            loadCombination.NonLinearSoil = loadCombinationResult.NonLinearSoil;
            loadCombination.GroundWater = loadCombinationResult.GroundWater;
        }

        /// <summary>
        /// Turns one edge result into a FEMResultModel, one LineResult per node with its placement,
        /// force and moment. The record is then normalized, range-checked, stored and, for point
        /// supports, mirrored into a PointSupportResult.
        /// </summary>
        private void AddEdgeResult(LoadCombinationResult loadCombinationResult, EdgeResult bar)
        {
            FEMResultModel femResult = new FEMResultModel
            {
                Guid = Guid.NewGuid(),
                LoadCombinationGuid = loadCombinationResult.LoadCombination,
                ElementGuid = bar.ShellBarId,
                LineIndex = bar.EdgeIndex,
                Length = bar.Length,
                MovingLocal = bar.MovingLocal
            };
            // The Force and Moment initializers set X, Y and Z on objects that LineResult already
            // holds, rather than creating new ones.
            foreach (var nodeEdgeResult in bar.NodeEdgeResults)
            {
                LineResult result = new LineResult
                {
                    Placement = nodeEdgeResult.X,
                    Force =
                    {
                        X = nodeEdgeResult.InternalForce.Force.X,
                        Y = nodeEdgeResult.InternalForce.Force.Y,
                        Z = nodeEdgeResult.InternalForce.Force.Z
                    },
                    Moment =
                    {
                        X = nodeEdgeResult.InternalForce.Moment.X,
                        Y = nodeEdgeResult.InternalForce.Moment.Y,
                        Z = nodeEdgeResult.InternalForce.Moment.Z
                    }
                };
                femResult.LineResults.Add(result);
            }

            // Edges without nodes are dropped silently with no message. Because of this return,
            // every stored FEMResult has at least one LineResult, which AddPointSupportResult
            // relies on when it reads index 0.
            if (!femResult.LineResults.Any())
                return;

            // Results are reordered so placements rise from the first node to the last. For
            // example, placements 2.0, 1.0, 0.0 become 0.0, 1.0, 2.0. Only the first and last
            // nodes are compared, so order in the middle is not checked.
            if (femResult.LineResults[femResult.LineResults.Count - 1].Placement <
                femResult.LineResults[0].Placement)
            {
                femResult = RevertFEMResult(femResult);
            }

            // A failed range check only adds a message naming what the Guid refers to. Lookups are
            // tried as element, then point support, then line support, and only the combination
            // name is used when none matches. The result is still stored below and is removed
            // later only by the wipe in GetFEMResults.
            if (!CheckFEMResult(femResult))
            {
                if (unitOfWork.ElementRepository.Get(femResult.ElementGuid) == null)
                {
                    if (unitOfWork.PointSupportRepository.Get(femResult.ElementGuid) != null)
                    {
                        errorFEMResults.AppendLine("Load combination: " +
                            unitOfWork.LoadCombinationRepository.Get(femResult.LoadCombinationGuid).Name +
                            " FEMResult for pointsupport " +
                            unitOfWork.PointSupportRepository.Get(femResult.ElementGuid).Name + " ");
                    }
                    else if (unitOfWork.LineSupportRepository.Get(femResult.ElementGuid) != null)
                    {
                        errorFEMResults.AppendLine("Load combination: " +
                            unitOfWork.LoadCombinationRepository.Get(femResult.LoadCombinationGuid).Name +
                            " FEMResult for linesupport " +
                            unitOfWork.LineSupportRepository.Get(femResult.ElementGuid).Name + " ");
                    }
                    else
                    {
                        errorFEMResults.AppendLine("Load combination: " +
                            unitOfWork.LoadCombinationRepository.Get(femResult.LoadCombinationGuid).Name + " ");
                    }
                }
                else
                {
                    // LineIndex is zero-based, so the message adds one; edge index 0 appears as
                    // EdgeConnection no 1.
                    errorFEMResults.AppendLine("Load combination: " +
                                               unitOfWork.LoadCombinationRepository
                                                   .Get(femResult.LoadCombinationGuid).Name +
                                               " FEMResult for element " +
                                               $"{unitOfWork.ElementRepository.Get(femResult.ElementGuid).Name}" +
                                               $" EdgeConnection no {femResult.LineIndex + 1}");
                }
            }

            unitOfWork.FEMResultRepository.Add(femResult);

            // Edge results whose element Guid is a point support are also recorded as
            // PointSupportResults, in addition to the FEMResult stored above.
            if (unitOfWork.PointSupportRepository.Get(femResult.ElementGuid) != null)
            {
                AddPointSupportResult(femResult);
            }
        }

        /// <summary>
        /// Stores one BarShellResult per point connection, holding the node force and moment and
        /// the bar Guids from the analysis.
        /// </summary>
        private void AddPointResult(LoadCombinationResult loadCombinationResult, PointResult pointResult)
        {
            var pointConnection = unitOfWork.PointConnectionRepository.Get(pointResult.PointConnectionId);
            BarShellResult barShellResult = new BarShellResult
            {
                LoadCombinationGuid = loadCombinationResult.LoadCombination,
                PointConnectionGuid = pointResult.PointConnectionId,
                Force = new Force(pointResult.NodeResult.InternalForce.Force.X,
                    pointResult.NodeResult.InternalForce.Force.Y, pointResult.NodeResult.InternalForce.Force.Z),
                Moment = new Force(pointResult.NodeResult.InternalForce.Moment.X,
                    pointResult.NodeResult.InternalForce.Moment.Y, pointResult.NodeResult.InternalForce.Moment.Z),
                BarGuids = pointResult.Bars
            };

            // When the connection has element references, the first one is taken as the shell.
            // With none, ShellGuid keeps its default value.
            if (pointConnection.ElementReferences.Any())
            {
                barShellResult.ShellGuid = pointConnection.ElementReferences[0];
            }

            unitOfWork.BarShellResultRepository.Add(barShellResult);
        }

        /// <summary>
        /// Builds a new result with the same metadata but a new Guid, and copies the LineResults in
        /// reverse. The LineResult objects are shared with the input rather than copied, and their
        /// placements stay unchanged, so the output runs from low to high placement when the input
        /// ran from high to low.
        /// </summary>
        public FEMResultModel RevertFEMResult(FEMResultModel femResult)
        {
            FEMResultModel result = new FEMResultModel
            {
                ElementGuid = femResult.ElementGuid,
                Length = femResult.Length,
                MovingLocal = femResult.MovingLocal,
                LoadCombinationGuid = femResult.LoadCombinationGuid,
                Guid = Guid.NewGuid(),
                LineIndex = femResult.LineIndex
            };
            for (int i = 0; i < femResult.LineResults.Count; i++)
            {
                result.LineResults.Add(femResult.LineResults[femResult.LineResults.Count - 1 - i]);
            }

            return result;
        }

        /// <summary>
        /// Valid means at least one node, and every placement lies in the range from 0 to Length,
        /// with a tolerance of 0.0001 at both ends. For example, with Length 3.0, a placement of
        /// 3.00005 passes and 3.0002 fails, while -0.00005 passes and -0.0002 fails.
        /// </summary>
        private bool CheckFEMResult(IFEMResult femResult)
        {
            if (femResult.LineResults.Count() == 0)
            {
                return false;
            }

            foreach (var nodeEdgeResult in femResult.LineResults)
            {
                if (nodeEdgeResult.Placement < -0.0001)
                {
                    return false;
                }

                if (nodeEdgeResult.Placement > femResult.Length + 0.0001)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only the first node's force and moment are stored as the support reaction. The caller
        /// guarantees that at least one node is present.
        /// </summary>
        private void AddPointSupportResult(IFEMResult femResult)
        {
            IPointSupportResult pointSupportResult = new PointSupportResult
            {
                LoadCombinationGuid = femResult.LoadCombinationGuid,
                SupportGuid = femResult.ElementGuid,
                Guid = Guid.NewGuid(),
                Force = new Point3D(femResult.LineResults[0].Force.X, femResult.LineResults[0].Force.Y,
                    femResult.LineResults[0].Force.Z),
                Moment = new Point3D(femResult.LineResults[0].Moment.X, femResult.LineResults[0].Moment.Y,
                    femResult.LineResults[0].Moment.Z)
            };
            unitOfWork.PointSupportResultRepository.Add(pointSupportResult);
        }

        /// <summary>
        /// Dispatcher.Invoke runs the dialog on the UI thread and blocks the caller until that
        /// delegate returns, so processing waits while the message is shown. The same text is then
        /// logged as an error, wrapped in an Exception.
        /// </summary>
        private static void ShowError(string title, StringBuilder message)
        {
            MessageBoxDialogViewModel dialogViewModel = new MessageBoxDialogViewModel
            {
                Title = title,
                CancelText = "OK"
            };
            dialogViewModel.MessageStringBuilder.Append(message);
            Application.Current.Dispatcher.Invoke(() =>
            {
                IoC.UI.ShowMessageThreadSafe(dialogViewModel);
            });

            IoC.Logger.Error(title, new Exception(message.ToString()));
        }

        /// <summary>
        /// Adds up the edge connection counts of all shell element marks. Shells whose mark has no
        /// geometry count as zero. This total must equal the number of line connection edge results
        /// in each active combination.
        /// </summary>
        private int NumberOfEdgeConnections()
        {
            return elementJoinedMarkService.GetShellElements().Select(element => element.Mark.Geometry).Where(geometry => geometry != null).Sum(geometry => geometry.NumberOfEdgeConnections());
        }

        /// <summary>
        /// Turns each point load into a BarShellResult at the load's placement, with the loaded
        /// element as both the shell and the only bar. The load case Guid is stored in the
        /// LoadCombinationGuid field.
        /// </summary>
        private void AddLoadToBarShellResult(List<IPointLoad> pointLoads)
        {
            foreach (var pointLoad in pointLoads)
            {
                List<Guid> bars = new List<Guid> {pointLoad.AssignedToElementGuid};
                BarShellResult barShellResult = new BarShellResult
                {
                    LoadCombinationGuid = pointLoad.LoadCaseGuid,
                    ShellGuid = pointLoad.AssignedToElementGuid,
                    Guid = Guid.NewGuid(),
                    Point = pointLoad.Placement,
                    BarGuids = bars
                };

                // The direction is scaled by the value. For example, Direction (0, 0, -1) with
                // Value 5 gives (0, 0, -5). Force loads set Force and Moment loads set Moment; any
                // other load type leaves both unset.
                switch (pointLoad.LoadType)
                {
                    case Domain.DataTransferObject.Enums.LoadType.Force:
                        barShellResult.Force = new Force(pointLoad.Direction.X * pointLoad.Value,
                            pointLoad.Direction.Y * pointLoad.Value, pointLoad.Direction.Z * pointLoad.Value);
                        break;
                    case Domain.DataTransferObject.Enums.LoadType.Moment:
                        barShellResult.Moment = new Force(pointLoad.Direction.X * pointLoad.Value,
                            pointLoad.Direction.Y * pointLoad.Value, pointLoad.Direction.Z * pointLoad.Value);
                        break;
                }

                unitOfWork.BarShellResultRepository.Add(barShellResult);
            }
        }

        /// <summary>
        /// Runs once for each unique plane. Planes with no shell elements, after cover elements are
        /// excluded, produce nothing.
        /// </summary>
        public void AddBarShellResults()
        {
            foreach (var plane in elementService.GetUniquePlanes())
            {
                List<IElementDefinition<ICoverMark>> shellElements = elementJoinedMarkService.GetShellNoCoverElements(plane).ToList();
                if (shellElements.Count > 0)
                {
                    // The rotation of the first shell element is used for every shell in the
                    // plane, so the results assume all shells in a plane share that orientation.
                    Quaternion r = shellElements.FirstOrDefault().Element.Quaternion;
                    // The loads are taken unsimplified and stored right away as BarShellResults
                    // through AddLoadToBarShellResult.
                    List<IPointLoad> coverPointLoads = loadsFromOtherPlanes.GetBarLoads(plane, shellElements, r, simplified: false);
                    AddLoadToBarShellResult(coverPointLoads);
                }
            }
        }
    }
}
