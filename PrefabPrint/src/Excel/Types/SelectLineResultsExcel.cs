/*
 * Turns the dimension results of one shell edge into table rows, each with a design value and a
 * utilization. GetResults finds the edge from the line index, builds the 3D line between its end
 * points and looks up its edge connection type, keeping shell, line and connection in fields.
 * Then, for each calculated load combination that has a result, it calls AddForceType once per
 * force and moment component. AddForceType reads those fields and appends to a list that
 * GetResults clears on entry and returns, so a caller must copy the rows before the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using PrefabPrint.Services.EnumConverters.Loads;

namespace PrefabPrint.Excel.Types
{
    public class SelectLineResultsExcel
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager;
        private readonly LoadCombinationStringConverter loadCombinationStringConverter = new LoadCombinationStringConverter();
        private readonly List<LineResultExcel> excelList = new List<LineResultExcel>();
        private IElementDefinition<ICoverMark> shell;
        private Line3D line;
        private IEdgeConnection edgeConnectionType;

        public SelectLineResultsExcel(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, IDesignEdgeConnectionManager designEdgeConnectionManager)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.designEdgeConnectionManager = designEdgeConnectionManager;
        }

        public IEnumerable<LineResultExcel> GetResults(IElementDefinition<ICoverMark> inputShell, IList<IDimensionResult> lineIndexResults)
        {
            excelList.Clear();

            // With no results there is no line index to read, so a new empty list is returned.
            if (!lineIndexResults.Any())
            {
                return new List<LineResultExcel>();
            }

            shell = inputShell;
            // All passed results are taken to share one line index; ShellResultExcel groups them
            // that way before calling.
            var lineIndex = lineIndexResults.First().LineIndex;
            var connection = shell.Mark.Geometry.GetEdge(lineIndex);
            var startPoint = shell.Element.Get3DLocation(connection.GetStartPoint2D());
            var endPoint = shell.Element.Get3DLocation(connection.GetEndPoint2D());
            edgeConnectionType = unitOfWork.EdgeConnectionRepository.Get(connection.EdgeConnectionType);
            line = Line3D.NewLine().StartPoint(startPoint).EndPoint(endPoint);

            // Combinations come from GetAllCalculated, while the passed results may already be
            // filtered, so rows appear only for combinations found in both; a combination with no
            // result is skipped below.
            foreach (var loadCombination in loadCombinationService.GetAllCalculated())
            {
                var dimensionResult = lineIndexResults.FirstOrDefault(x => x.LoadCombinationGuid == loadCombination.Guid);

                if (dimensionResult == null)
                {
                    continue;
                }

                AddForceType("Fx", lineIndex, loadCombination, dimensionResult.ForceDistribution.X, dimensionResult);
                AddForceType("Fy", lineIndex, loadCombination, dimensionResult.ForceDistribution.Y, dimensionResult);
                AddForceType("Fz", lineIndex, loadCombination, dimensionResult.ForceDistribution.Z, dimensionResult);
                AddForceType("Mx", lineIndex, loadCombination, dimensionResult.MomentDistribution.X, dimensionResult);
                AddForceType("My", lineIndex, loadCombination, dimensionResult.MomentDistribution.Y, dimensionResult);
                AddForceType("Mz", lineIndex, loadCombination, dimensionResult.MomentDistribution.Z, dimensionResult);
            }

            return excelList;
        }

        private void AddForceType(string forceType, int lineIndex, ILoadCombination loadCombination, IEnumerable<ILineDistribution> results, IDimensionResult dimensionResult)
        {
            // The three capacities depend only on shell, line and combination, so they are read
            // once per component and clamped at zero. The tension capacity is TensionY for Fy and
            // TensionZ for every other component.
            var shearNoDetach = Math.Max(designEdgeConnectionManager.ShearNoDetach(shell.Element.Guid, lineIndex, loadCombination.Guid), 0);
            var compression = Math.Max(designEdgeConnectionManager.Compression(shell.Element.Guid, lineIndex, loadCombination.Guid), 0);
            var tension = Math.Max(forceType == "Fy" ? designEdgeConnectionManager.TensionY(shell.Element.Guid, lineIndex) : designEdgeConnectionManager.TensionZ(shell.Element.Guid, lineIndex), 0);

            foreach (var result in results)
            {
                var utilization = 0d;
                var designValue = 0d;

                // For Fx the design value is the smaller of the two shear capacities, and the
                // utilization uses the segment's largest absolute value.
                if (forceType == "Fx")
                {
                    designValue = Math.Min(designEdgeConnectionManager.ShearDetach(result, dimensionResult, edgeConnectionType), shearNoDetach);
                    utilization = result.GetMaximumAbsoluteValue() / designValue;
                }

                // For Fy and Fz, each end value larger than 0.01 in size is checked: a negative
                // value against compression and a positive one against tension, and the larger
                // ratio wins. For example, y1 = -5 and y2 = 3 with compression 20 and tension 10
                // give 0.25 and then 0.3, so the row gets design value 10 and utilization 0.3.
                // Moment components keep zero for both.
                if (forceType == "Fy" || forceType == "Fz")
                {
                    if (0.01 < Math.Abs(result.y1))
                    {
                        if (result.y1 < 0)
                        {
                            var tempUtil = Math.Abs(result.y1) / compression;
                            if (utilization < tempUtil)
                            {
                                designValue = compression;
                                utilization = tempUtil;
                            }
                        }
                        else
                        {
                            var tempUtil = Math.Abs(result.y1) / tension;
                            if (utilization < tempUtil)
                            {
                                designValue = tension;
                                utilization = tempUtil;
                            }
                        }
                    }

                    if (0.01 < Math.Abs(result.y2))
                    {
                        if (result.y2 < 0)
                        {
                            var tempUtil = Math.Abs(result.y2) / compression;
                            if (utilization < tempUtil)
                            {
                                designValue = compression;
                                utilization = tempUtil;
                            }
                        }
                        else
                        {
                            var tempUtil = Math.Abs(result.y2) / tension;
                            if (utilization < tempUtil)
                            {
                                designValue = tension;
                                utilization = tempUtil;
                            }
                        }
                    }
                }

                // Segments whose largest absolute value is below 0.1 report zero utilization,
                // whatever the capacity.
                if (result.GetMaximumAbsoluteValue() < 0.1)
                {
                    utilization = 0;
                }

                // A zero capacity, for example one clamped from a negative value, makes the ratio
                // infinite; such a result, or NaN, is stored as 10^6 so the cell holds a finite
                // number.
                if (double.IsPositiveInfinity(utilization) || double.IsNegativeInfinity(utilization) || double.IsInfinity(utilization) || double.IsNaN(utilization))
                {
                    utilization = Math.Pow(10, 6);
                }

                // x1 and x2 locate the segment's ends along the edge, and GetPointOnLine turns
                // them into 3D points on the line built in GetResults.
                var point1 = line.GetPointOnLine(result.x1);
                var point2 = line.GetPointOnLine(result.x2);
                var lineResultExcel = new LineResultExcel
                {
                    ShellGuid = shell.Element.Guid,
                    ShellName = shell.Element.Name,
                    LineIndex = lineIndex,
                    EdgeConnectionName = edgeConnectionType.Name,
                    LoadCombinationGuid = loadCombination.Guid,
                    LoadCombinationName = loadCombination.Name,
                    LoadCombinationType = loadCombinationStringConverter.GetLoadCombinationTypeName(loadCombination.LoadCombinationType),
                    ForceType = forceType,
                    Value1 = result.y1,
                    Value2 = result.y2,
                    X1 = point1.X,
                    Y1 = point1.Y,
                    Z1 = point1.Z,
                    X2 = point2.X,
                    Y2 = point2.Y,
                    Z2 = point2.Z,
                    DesignValue = designValue,
                    Utilization = utilization
                };

                excelList.Add(lineResultExcel);
            }
        }
    }
}
