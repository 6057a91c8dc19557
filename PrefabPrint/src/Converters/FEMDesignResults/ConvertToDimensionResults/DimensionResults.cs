/*
 * Turns the FEM line results stored for shell edges and line supports into dimension results,
 * which are piecewise force and moment distributions along each edge, and stores them together
 * with copies of the FEM results that belong to bar elements. GetSelectedSolutionType chooses
 * between this rebuild and a plastic optimization, based on the project's redistribution type. The
 * rebuild runs on a worker thread started by RefreshDimensionResults, which first hands the thread
 * to a progress dialog; the worker collects problems in string builders and shows each non-empty
 * one through that dialog. Each converted result is checked for non-finite values, against the
 * totals of its FEM result and, under uplift, against the edge connection's stiffnesses, and then
 * the shell elements of each plane are checked for load and moment equilibrium before equilibrium
 * between elements is fixed.
 */
using Common;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Converter.Results;
using Domain.DataTransferObject.Enums;
using Domain.Language.ImportStruXML;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.FEMResult.Functions;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Support;
using Domain.Services.Bar.Anchorage;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;
using PrefabPrint.Converters.FEMDesignResults.LoadBalances;
using PrefabPrint.Dialogs.PREFABResult;
using PrefabPrint.PlasticOptimization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;

namespace PrefabPrint.Converters.FEMDesignResults.ConvertToDimensionResults
{
    public class DimensionResults : IDimensionResults
    {
        #region Privat fields              
        private readonly LoadsFromOtherPlanes loadsFromOtherPlanes;
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IElementService elementService;
        private readonly IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager;
        private readonly IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager;
        private readonly DivideFEMResult divideFEMResult;
        private readonly LoadEquilibrium loadEquilibrium;
        private readonly FixEquilibriumBetweenElements fixEquilibriumBetweenElements;
        private readonly OptimizationPlastic optimizationPlastic;
        /// <summary>
        /// Supplies the titles of the message lists shown at the end of CreateDimensionResults.
        /// </summary>
        private readonly ImportStruXMLLanguage importStruXMLLanguage = new ImportStruXMLLanguage();
        /// <summary>
        /// Assigned by RefreshDimensionResults before the worker thread starts, then used by
        /// CreateDimensionResults on that thread for progress, error and finish messages.
        /// </summary>
        private DialogImportPREFABResults dialogImportPREFABResults;
        #endregion Privat fields

        #region Constructor
        public DimensionResults(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, IElementService elementService, IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager, IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager, LoadsFromOtherPlanes loadsFromOtherPlanes, DivideFEMResult divideFEMResult, LoadEquilibrium loadEquilibrium, FixEquilibriumBetweenElements fixEquilibriumBetweenElements, OptimizationPlastic optimizationPlastic)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.elementService = elementService;
            this.anchorageCapacityUtilizationManager = anchorageCapacityUtilizationManager;
            this.designEdgeConnectionCapacityUtilizationManager = designEdgeConnectionCapacityUtilizationManager;
            this.loadsFromOtherPlanes = loadsFromOtherPlanes;
            this.divideFEMResult = divideFEMResult;
            this.loadEquilibrium = loadEquilibrium;
            this.fixEquilibriumBetweenElements = fixEquilibriumBetweenElements;
            this.optimizationPlastic = optimizationPlastic;
        }
        #endregion Constructor             

        #region Methods
        /// <summary>
        /// Only the FEMDesign redistribution type rebuilds the dimension results from the FEM
        /// results on a background thread; any other type runs the plastic optimization on the
        /// calling thread.
        /// </summary>
        public void GetSelectedSolutionType()
        {
            if (unitOfWork.OtherProjectInformationRepository.GetRedistributionType() == RedistributionTypeEnum.FEMDesign)
            {
                RefreshDimensionResults();
            }
            else
            {
                GetOptimizedPlasticSolution();
            }
        }

        /// <summary>
        /// Runs the optimization synchronously and logs how long it took; unlike
        /// RefreshDimensionResults, it clears no repository here.
        /// </summary>
        public void GetOptimizedPlasticSolution()
        {
            var stopWatch = Stopwatch.StartNew();
            optimizationPlastic.Optimize();

            stopWatch.Stop();

            // Dividing by 1000.0 keeps the fraction, so 2345 ms is logged as 2.345 seconds.
            IoC.Logger.Info($"Time to find optimized solutions {stopWatch.ElapsedMilliseconds/1000.0} seconds");
        }

        /// <summary>
        /// Clears the old dimension and bar results on the calling thread, then returns while
        /// CreateDimensionResults refills them on a new thread.
        /// </summary>
        public void RefreshDimensionResults()
        {
            unitOfWork.DimensionResultRepository.RemoveAll();
            unitOfWork.BarResultRepository.RemoveAll();
            // The dialog must be assigned and given the thread before Start, because the worker
            // calls the dialog as its very first step.
            dialogImportPREFABResults = IoC.Get<DialogImportPREFABResults>();
            var thread = new System.Threading.Thread(CreateDimensionResults);
            dialogImportPREFABResults.SetImportThread(thread);
            thread.Start();
        }

        /// <summary>
        /// Worker body: converts the FEM results, first those on shell edges and then those on line
        /// supports, into dimension results, validates and stores them, shows the collected
        /// problems, checks equilibrium per element, copies bar results and finally fixes
        /// equilibrium between elements. The fix and the finish message come only after every
        /// dimension and bar result has been stored.
        /// </summary>
        private void CreateDimensionResults()
        {
            dialogImportPREFABResults.ConvertingFEMResults();           

            // Values not listed in the switch keep this Elastic default; only WithReinforcement
            // and PlasticityClass select Plastic.
            var distributionType = DistributionType.Elastic;
            switch (unitOfWork.OtherProjectInformationRepository.GetCompressionZoneEnum())
            {
                case CompressionZoneEnum.None:
                    distributionType = DistributionType.Elastic;
                    break;
                case CompressionZoneEnum.WithReinforcement:
                // The project information page stores the plastic or the elastic class.
                case CompressionZoneEnum.PlasticityClass:
                    distributionType = DistributionType.Plastic;
                    break;
                case CompressionZoneEnum.WithoutReinforcement:
                case CompressionZoneEnum.ElasticityClass:
                    distributionType = DistributionType.Elastic;
                    break;
            }

            // Shear is always Plastic here, so in the conversion the compression-zone split of the
            // X force is used only for edge connections whose Detach is YLocalDirectionTension;
            // every other edge gets one uniform X force.
            const ShearDistributionType shearDistributionType = ShearDistributionType.Plastic;

            // Read once and reused by both loops and by the test before the equilibrium check;
            // each loop walks every result and acts only on those whose ElementGuid matches its
            // own kind.
            List<IFEMResult> resultList = unitOfWork.FEMResultRepository.GetAll().ToList();

            // One builder per kind of problem; nothing is shown while the loops run, and after
            // them each non-empty builder is shown once under its own title.
            StringBuilder errorDimensionResult = new StringBuilder();
            StringBuilder detachDimensionResult = new StringBuilder();
            StringBuilder checkDimensionResult = new StringBuilder();
            StringBuilder loadBalanceResult = new StringBuilder();
            StringBuilder momentBalanceResult = new StringBuilder();

            // Fetched once and passed to every DivideFEMResultToList call, for shell edges and
            // line supports alike.
            var listOfCoverCoverMark = elementJoinedMarkService.GetShellNoCoverElements();
            var lineSupports = unitOfWork.LineSupportRepository.GetAll().ToList();
            var pointSupports = unitOfWork.PointSupportRepository.GetAll().ToList();
            Guid currentElementGuid = Guid.Empty;
            IElementDefinition<ICoverMark> elementDef = null;
            foreach (var item in resultList)
            {
                if (currentElementGuid != item.ElementGuid)
                {
                    // Finds the shell element whose Guid matches the result; results matching no
                    // shell element get null and are skipped here, while those of line supports
                    // are converted in the second loop.
                    elementDef = elementJoinedMarkService.GetShellElements().FirstOrDefault(x => x.Element.Guid == item.ElementGuid);
                }

                if (elementDef is null)
                {
                    continue;
                }

                // Only these mark types produce dimension results in this loop; a result on an
                // element of any other type is skipped.
                switch (elementDef.Mark.Type)
                {
                    case ElementType.Wall:
                    case ElementType.Balcony:
                    case ElementType.Slab:
                    case ElementType.Shell:
                    case ElementType.PanelBreakUp:
                    // The import types a model's shells as walls, plates, profiled plates or
                    // fictitious shells.
                    case ElementType.Plate:
                    case ElementType.ProfiledPlate:
                    case ElementType.FictitiousShell:
                        break;
                    default:
                        continue;
                }

                // LineIndex selects the edge of the element's geometry the FEM line result lies
                // on, and that edge's EdgeConnectionType picks the connection whose stiffnesses
                // and Detach setting govern the conversion.
                IEdge edge = elementDef.Mark.Geometry.GetEdge(item.LineIndex);
                IEdgeConnection edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
                // Uplift belongs to the load combination; it is passed to the length division and
                // also decides whether the stiffness check further down runs.
                bool uplift = unitOfWork.LoadCombinationRepository.Get(item.LoadCombinationGuid).Uplift;
                bool oppositeDirection = OppositeDirection(edge, elementDef.Element);
                // The FEM result may be split into several parts, given the cover elements and the
                // line and point supports; each part is converted on its own and the same
                // direction flag is used later to join them.
                var multiplefemResults = divideFEMResult.DivideFEMResultToList(listOfCoverCoverMark, lineSupports, pointSupports, item, elementDef, oppositeDirection);
                List<IDimensionResult> multipleDimResults = new List<IDimensionResult>();
                foreach (var femItem in multiplefemResults)
                {
                    // Both tolerances are 0.1 and go into LineResultDivisionFunctions.DivideMethod
                    // to decide how each part's length is divided.
                    multipleDimResults.Add(CovertFEMResultToDimensionResult(distributionType, shearDistributionType, 0.1, 0.1, femItem, edgeConnection, uplift));
                }
                // The converted parts are joined back into one dimension result for the whole
                // edge.
                IDimensionResult dimensionResult = DivideDimensionResult.DimensionResultFromList(multipleDimResults, oppositeDirection);

                // The finite-value test below sees the result after this removal of pieces without
                // length.
                dimensionResult = DivideDimensionResult.RemoveDimensionResultWithNoLength(dimensionResult);
                // A result with an infinite or NaN value is reported and is neither checked
                // further nor stored.
                if (!IsDimensionResultOK(dimensionResult))
                {
                    errorDimensionResult.AppendLine(GetMessage(dimensionResult, elementDef.Element));
                    continue;
                }

                // The comparison uses the FEM result returned by FEMResultToFEMResultByElement
                // from 0 to Length; a failed comparison is only reported when the total
                // differences below are large enough.
                if (!CheckDimensionResult(dimensionResult, item.FEMResultToFEMResultByElement(0, item.Length, false)))
                {
                    double maxDif = CheckDifferenceDimensionResult(dimensionResult, item);
                    double maxDifMoment = CheckDifferenceMomentDimensionResult(dimensionResult, item);
                    // The thresholds apply to totals over the edge: a mean difference of 0.3 per
                    // unit length over a length of 4 gives maxDif 1.2 and is reported, 0.2 gives
                    // 0.8 and is not. The result is stored either way.
                    if (maxDif > 1.0 || maxDifMoment > 3.0)
                    {
                        checkDimensionResult.AppendLine(GetMessage(dimensionResult, elementDef.Element) + " (max. diff: " + maxDif.ToString("F3") + " kN, " + maxDifMoment.ToString("F3") + " kNm)");
                    }
                }


                // Small pieces are removed only after the comparison with the FEM totals, so that
                // comparison sees the full distribution while the stiffness check and the stored
                // result use the reduced one.
                dimensionResult = DivideDimensionResult.RemoveSmallDimensionResult(dimensionResult);
                // Only under uplift is the result compared with the edge connection; a mismatch
                // adds a detach message, but the result is still stored.
                if (uplift && !CheckDimensionResultToEdgeConnection(dimensionResult, edgeConnection))
                {
                    detachDimensionResult.AppendLine(GetMessage(dimensionResult, elementDef.Element));
                }
                unitOfWork.DimensionResultRepository.Add(dimensionResult);
            }

            // Second pass over the same results for those that belong to a line support; it
            // repeats the shell-edge path with the support's EdgeType as connection and its Start
            // and End for the direction, and its messages name the support instead of an edge.
            ILineSupport lineSupport = null;
            foreach (var item in resultList)
            {
                if (currentElementGuid != item.ElementGuid)
                {
                    // Matches the result's ElementGuid against the line support Guids; results
                    // with no matching support are skipped by the null test below.
                    lineSupport = unitOfWork.LineSupportRepository.FirstOrDefault(x => x.Guid == item.ElementGuid );
                }

                if (lineSupport != null)
                {
                    IEdgeConnection edgeConnection = unitOfWork.EdgeConnectionRepository.Get(lineSupport.EdgeType);
                    bool uplift = unitOfWork.LoadCombinationRepository.Get(item.LoadCombinationGuid).Uplift;
                    bool oppositeDirection = OppositeDirection(lineSupport);
                    var multiplefemResults = divideFEMResult.DivideFEMResultToList(listOfCoverCoverMark, lineSupports, pointSupports, item, lineSupport, oppositeDirection);
                    var multipleDimResults = new List<IDimensionResult>();
                    foreach (var femItem in multiplefemResults)
                    {
                        multipleDimResults.Add(CovertFEMResultToDimensionResult(distributionType, shearDistributionType, 0.1, 0.1, femItem, edgeConnection, uplift));
                    }
                    IDimensionResult dimensionResult = DivideDimensionResult.DimensionResultFromList(multipleDimResults, oppositeDirection);
                    dimensionResult = DivideDimensionResult.RemoveDimensionResultWithNoLength(dimensionResult);
                    if (!IsDimensionResultOK(dimensionResult))
                    {
                        errorDimensionResult.AppendLine(GetMessage(dimensionResult, lineSupport));
                        continue;
                    }

                    if (!CheckDimensionResult(dimensionResult, item.FEMResultToFEMResultByElement(0, item.Length, false)))
                    {
                        double maxDif = CheckDifferenceDimensionResult(dimensionResult, item);
                        double maxDifMoment = CheckDifferenceMomentDimensionResult(dimensionResult, item);
                        if (maxDif > 1.0 || maxDifMoment > 3.0)
                        {
                            checkDimensionResult.AppendLine(GetMessage(dimensionResult, lineSupport) + " (max. diff: " + maxDif.ToString("F3") + " kN, " + maxDifMoment.ToString("F3") + " kNm)");
                        }
                    }

                    dimensionResult = DivideDimensionResult.RemoveSmallDimensionResult(dimensionResult);
                    if (uplift && !CheckDimensionResultToEdgeConnection(dimensionResult, edgeConnection))
                    {
                        detachDimensionResult.AppendLine(GetMessage(dimensionResult, lineSupport));
                    }
                    unitOfWork.DimensionResultRepository.Add(dimensionResult);
                }
            }

            // The lists are shown one after another through the dialog, each only if something was
            // appended to it.
            if (errorDimensionResult.Length != 0)
            {
                dialogImportPREFABResults.ShowError(importStruXMLLanguage.ErrorInPREFABResult, errorDimensionResult);
            }

            if (checkDimensionResult.Length != 0)
            {
                dialogImportPREFABResults.ShowError(importStruXMLLanguage.ErrorInCheckingPREFABResult, checkDimensionResult);
            }

            if (detachDimensionResult.Length != 0)
            {
                dialogImportPREFABResults.ShowError(importStruXMLLanguage.DetachError, detachDimensionResult);
            }

            // With no FEM results the equilibrium check is skipped and both balance builders stay
            // empty.
            if (resultList.Any())
            {
                // The out parameter replaces momentBalanceResult with a builder filled inside
                // LoadEquilibriumResult, while the force lines are appended to loadBalanceResult
                // itself, which is then returned.
                loadBalanceResult = LoadEquilibriumResult(loadBalanceResult, out momentBalanceResult);
            }

            if (loadBalanceResult.Length != 0)
            {
                dialogImportPREFABResults.ShowError(importStruXMLLanguage.LoadEquilibrium, loadBalanceResult);
            }

            if (momentBalanceResult.Length != 0)
            {
                dialogImportPREFABResults.ShowError(importStruXMLLanguage.MomentEquilibrium, momentBalanceResult);
            }

            // Bar results are copied after the shell and support conversion; the bar repository
            // was cleared in RefreshDimensionResults before this thread started.
            AddFEMResultsToBarResultRepository();

            var stopWatch = Stopwatch.StartNew();
            // Runs after all dimension and bar results have been stored; its duration is logged
            // below.
            fixEquilibriumBetweenElements.Fix();

            stopWatch.Stop();

            IoC.Logger.Info($"Fix equilibrium seconds {stopWatch.ElapsedMilliseconds/1000}");
            // Tells the dialog the import has finished, after all message lists and the fix.
            dialogImportPREFABResults.FinishedReadingMessage();            
        }

        /// <summary>
        /// Copies the FEM results of bar elements into the bar result repository in one forward
        /// pass: results and bar Guids are both sorted by Guid, so each bar's results form one
        /// block lying after the previous bar's block.
        /// </summary>
        private void AddFEMResultsToBarResultRepository()
        {
            // Sorting by ElementGuid puts each element's results in one contiguous run, which the
            // scan below relies on.
            List<IFEMResult> listOfAllFEMResults = unitOfWork.FEMResultRepository.GetAll().OrderBy(x => x.ElementGuid).ToList();
            int startIndex = 0;
            int countAllFEMResults = listOfAllFEMResults.Count;
            var listOfFEMResultsOnBars = new List<IFEMResult>();
            // With no FEM results at all, nothing is added to the bar repository.
            if (countAllFEMResults < 1)
            {
                return;
            }

            var listElementsBars = elementJoinedMarkService.GetAllBarElements().Select(x => x.Element.Guid);
            // Bars are visited in the same Guid order as the results, so each scan can resume near
            // where the previous block ended instead of at the start.
            foreach (var barElement in listElementsBars.OrderBy(x => x))
            {
                // Set once a match is found for the current bar; the first non-matching result
                // after that ends the bar's block.
                bool AddOption = false;
                for (int i = startIndex; i < countAllFEMResults; i++)
                {
                    var currentFEMResult = listOfAllFEMResults[i];
                    if (currentFEMResult.ElementGuid == barElement)
                    {
                        listOfFEMResultsOnBars.Add(currentFEMResult.DeepCopy());
                        AddOption = true;
                    }
                    else if (AddOption)
                    {
                        // Resumes one entry before the first non-matching result. Example: results
                        // ordered A, A, B, C, C and bars A, C: A matches at 0 and 1, B at 2 ends
                        // the block and startIndex becomes 1; C then scans from 1, passes A and B
                        // and adds both C entries. A bar without results scans to the end and
                        // leaves startIndex unchanged.
                        startIndex = Math.Max(i - 1, 0);
                        break;
                    }

                }
            }

            unitOfWork.BarResultRepository.AddRange(listOfFEMResultsOnBars);
        }

        private bool AnyErrors(StringBuilder errorDimensionResult, StringBuilder checkDimensionResult, StringBuilder detachDimensionResult, StringBuilder loadBalanceResult, StringBuilder momentBalanceResult)
        {
            if (errorDimensionResult.Length != 0)
            {
                return true;
            }

            if (checkDimensionResult.Length != 0)
            {
                return true;
            }

            if (detachDimensionResult.Length != 0)
            {
                return true;
            }

            if (loadBalanceResult.Length != 0)
            {
                return true;
            }

            if (momentBalanceResult.Length != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both end points are transformed to global coordinates with the element's quaternion and
        /// placement, and the edge counts as opposite when the sum of its X, Y and Z differences is
        /// negative.
        /// </summary>
        public bool OppositeDirection(IEdge edge, IElement element)
        {
            Point3D a = edge.Points[0].TransformLocalToGlobal(element.Quaternion, element.Placement);
            Point3D b = edge.Points[1].TransformLocalToGlobal(element.Quaternion, element.Placement);
            // Example: from (0,0,0) to (-2,1,0) the sum is -2 + 1 + 0 = -1, so the edge is
            // opposite; from (0,0,0) to (1,-1,0) the sum is exactly zero and the edge is not.
            if (b.X - a.X + (b.Y - a.Y) + (b.Z - a.Z) < 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same sign test for a line support, using its Start and End as given, without any
        /// transformation.
        /// </summary>
        public bool OppositeDirection(ILineSupport support)
        {
            Point3D a = support.Start;
            Point3D b = support.End;
            if (b.X - a.X + (b.Y - a.Y) + (b.Z - a.Z) < 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts one FEM result with the division from LineResultDivisionFunctions.DivideMethod,
        /// which takes the edge connection, both tolerances, the distribution type and the uplift
        /// flag into account.
        /// </summary>
        public static Domain.Models.Dimension.DimensionResult.DimensionResult CovertFEMResultToDimensionResult(DistributionType distributionType, ShearDistributionType shearDistributionType, double tolerance, double xTolerance, IFEMResult femResult, IEdgeConnection edgeConnection, bool uplift)
        {
            var lengthDivision = LineResultDivisionFunctions.DivideMethod(femResult, edgeConnection, tolerance, xTolerance, distributionType, uplift);
            return CovertFEMResultToDimensionResult(distributionType, shearDistributionType, femResult, edgeConnection, lengthDivision);
        }

        /// <summary>
        /// Same conversion with a division from DivideToLength, which gets only the result's
        /// length, so the edge connection still affects the X force split but not where the length
        /// is divided.
        /// </summary>
        public static Domain.Models.Dimension.DimensionResult.DimensionResult CovertFEMResultToDimensionResultByLength(DistributionType distributionType, ShearDistributionType shearDistributionType, IFEMResult femResult, IEdgeConnection edgeConnection)
        {
            var lengthDivision = LineResultDivisionFunctions.DivideToLength(femResult.Length);
            return CovertFEMResultToDimensionResult(distributionType, shearDistributionType, femResult, edgeConnection, lengthDivision);
        }

        /// <summary>
        /// Builds the dimension result from a division: each division interval becomes one
        /// LineDistribution per force or moment component, and the X force is spread either over
        /// the negative part of the Y force or uniformly over the whole length.
        /// </summary>
        private static Domain.Models.Dimension.DimensionResult.DimensionResult CovertFEMResultToDimensionResult(DistributionType distributionType, ShearDistributionType shearDistributionType, IFEMResult femResult, IEdgeConnection edgeConnection, LineResultDivision lengthDivision)
        {
            // The identifying fields are taken from the FEM result so the stored result can be
            // matched to its load combination, element and edge.
            var dimensionResult = new Domain.Models.Dimension.DimensionResult.DimensionResult
            {
                LoadCombinationGuid = femResult.LoadCombinationGuid,
                ElementGuid = femResult.ElementGuid,
                LineIndex = femResult.LineIndex,
                Length = femResult.Length,
                MovingLocal = femResult.MovingLocal,
            };

            // The Y distribution must be filled before the X force is handled, because the
            // compression zone below is measured on it.
            foreach (var item in lengthDivision.ForceYDivision)
            {
                dimensionResult.ForceDistribution.Y.Add(DistributionMethod(distributionType, ForceType.ForceY, item, femResult));
            }

            // With the constant Plastic shear passed by CreateDimensionResults this branch runs
            // only for edge connections whose Detach is YLocalDirectionTension; Elastic shear
            // would take it for every connection.
            if ((shearDistributionType == ShearDistributionType.Plastic && edgeConnection.Detach == DetachEnum.YLocalDirectionTension)
                || shearDistributionType == ShearDistributionType.Elastic)
            {
                double lengthOfCompressionZone = 0.0;
                double resultOfCompressionZone = 0.0;
                // First pass sums the length and the Y resultant of every interval whose resultant
                // is negative, which the code treats as the compression zone.
                foreach (var item in dimensionResult.ForceDistribution.Y)
                {
                    double resultBetweenPoints = dimensionResult.GetResultantBetweenPoints(ForceType.ForceY, item.x1, item.x2);
                    if (resultBetweenPoints < 0)
                    {
                        lengthOfCompressionZone += item.x2 - item.x1;
                        resultOfCompressionZone += resultBetweenPoints;
                    }
                }

                // A zone of 0.001 or less counts as none, and the X force then goes to the
                // fallback below.
                if (lengthOfCompressionZone > 0.001)
                {
                    foreach (var item in dimensionResult.ForceDistribution.Y)
                    {
                        double resultantY = dimensionResult.GetResultantBetweenPoints(ForceType.ForceY, item.x1, item.x2);
                        if (resultantY < 0)
                        {
                            Pair pair = new Pair(item.x1, item.x2);
                            double length = item.x2 - item.x1;
                            // Each negative interval takes the share of the X force matching its
                            // share of the negative Y resultant, as a constant value over its own
                            // length. Example, taking Resultant as a mean per unit length as the
                            // checks below do: length 4 and mean X force 10 give a total of 40;
                            // intervals [0,1] with Y resultant -30 and [3,4] with -10 share -40,
                            // so they get 0.75·10·4/1 = 30 and 0.25·10·4/1 = 10, again 40 in
                            // total.
                            double distribute = resultantY / resultOfCompressionZone;
                            dimensionResult.ForceDistribution.X.Add(DistributionMethodShear(pair, distribute * femResult.Resultant(ForceType.ForceX, 0, femResult.Length, 0, 0) * femResult.Length / length));
                        }
                    }
                }
                else if (Math.Abs(femResult.Resultant(ForceType.ForceX, 0, femResult.Length, 0, 0)) > 0)
                {
                    Pair pair = new Pair(0, femResult.Length);
                    dimensionResult.ForceDistribution.X.Add(DistributionMethodShear(pair, femResult.Resultant(ForceType.ForceX, 0, femResult.Length, 0, 0)));
                }
            }
            else
            {
                // For any other Detach setting the mean X force becomes one uniform interval from
                // 0 to Length, regardless of the Y distribution.
                Pair pair = new Pair(0, femResult.Length);
                dimensionResult.ForceDistribution.X.Add(DistributionMethodShear(pair, femResult.Resultant(ForceType.ForceX, 0, femResult.Length, 0, 0)));
            }

            // The Z force and the three moments use the same DistributionMethod as the Y force,
            // each over its own division intervals.
            foreach (var item in lengthDivision.ForceZDivision)
            {
                dimensionResult.ForceDistribution.Z.Add(DistributionMethod(distributionType, ForceType.ForceZ, item, femResult));
            }

            foreach (var item in lengthDivision.MomentXDivision)
            {
                dimensionResult.MomentDistribution.X.Add(DistributionMethod(distributionType, ForceType.MomentX, item, femResult));
            }

            foreach (var item in lengthDivision.MomentYDivision)
            {
                dimensionResult.MomentDistribution.Y.Add(DistributionMethod(distributionType, ForceType.MomentY, item, femResult));
            }

            foreach (var item in lengthDivision.MomentZDivision)
            {
                dimensionResult.MomentDistribution.Z.Add(DistributionMethod(distributionType, ForceType.MomentZ, item, femResult));
            }

            return dimensionResult;
        }

        /// <summary>
        /// Makes a constant distribution over the interval: both end values equal the given force.
        /// </summary>
        private static LineDistribution DistributionMethodShear(Pair pair, double averageShearForce)
        {
            return new LineDistribution
            {
                x1 = pair.First,
                x2 = pair.Second,
                y1 = averageShearForce,
                y2 = averageShearForce
            };
        }

        /// <summary>
        /// Turns one interval of the FEM result into a distribution by distribution type; the Pair
        /// carries the interval ends and extra end forces and moments, which are passed to every
        /// FEM result call. Trapeze keeps the interval with linear end values, while Plastic and
        /// Elastic may shorten the loaded length according to the eccentricity and fall back to the
        /// trapeze when EccentricityNotOK rejects it for that interval length.
        /// </summary>
        private static LineDistribution DistributionMethod(DistributionType distributionType, ForceType forceType, Pair pair, IFEMResult femResult)
        {
            LineDistribution lineDistribution = new LineDistribution();

            switch (distributionType)
            {
                case DistributionType.Trapeze:
                    lineDistribution.x1 = pair.First;
                    lineDistribution.x2 = pair.Second;
                    lineDistribution.y1 = femResult.TrapezeLeft(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                    lineDistribution.y2 = femResult.TrapezeRight(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                    break;
                // Plastic: a constant value over a length shortened by twice the eccentricity on
                // one side. Example: interval [0,3] with eccentricity 0.5 gives [1,3], whose
                // centre 2 is the midpoint 1.5 moved by 0.5; with -0.5 it gives [0,2]; exactly
                // zero keeps [0,3].
                case DistributionType.Plastic:
                    if (LineResultFunction.EccentricityNotOK(femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight), pair.Second - pair.First))
                    {
                        lineDistribution.x1 = pair.First;
                        lineDistribution.x2 = pair.Second;
                        lineDistribution.y1 = femResult.TrapezeLeft(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                        lineDistribution.y2 = femResult.TrapezeRight(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                    }
                    else
                    {
                        lineDistribution.y1 = femResult.Plastic(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                        lineDistribution.y2 = femResult.Plastic(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                        if (femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight) > 0)
                        {
                            lineDistribution.x1 = pair.First + 2 * femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                            lineDistribution.x2 = pair.Second;
                        }
                        else
                        {
                            lineDistribution.x1 = pair.First;
                            lineDistribution.x2 = pair.Second + 2 * femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                        }
                    }

                    break;
                case DistributionType.Elastic:
                    // An interval that PosNeg flags is kept as a plain trapeze; the eccentricity
                    // rules below apply only otherwise.
                    if (femResult.PosNeg(forceType, pair.First, pair.Second))
                    {
                        lineDistribution.x1 = pair.First;
                        lineDistribution.x2 = pair.Second;
                        lineDistribution.y1 = femResult.TrapezeLeft(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                        lineDistribution.y2 = femResult.TrapezeRight(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                    }
                    else
                    {
                        // The elastic end values are set first; the branches below either
                        // overwrite them with trapeze values or only choose how much of the
                        // interval they cover.
                        lineDistribution.y1 = femResult.ElasticLeft(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                        lineDistribution.y2 = femResult.ElasticRight(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                        if (LineResultFunction.EccentricityNotOK(femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight), pair.Second - pair.First))
                        {
                            lineDistribution.x1 = pair.First;
                            lineDistribution.x2 = pair.Second;
                            lineDistribution.y1 = femResult.TrapezeLeft(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                            lineDistribution.y2 = femResult.TrapezeRight(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                        }
                        else if (femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight) > (pair.Second - pair.First) / 6.0)
                        {
                            lineDistribution.x1 = pair.First + 3.0 * (femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight) - (pair.Second - pair.First) / 6.0);
                            lineDistribution.x2 = pair.Second;
                        }
                        else if (femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight) < -(pair.Second - pair.First) / 6.0)
                        {
                            lineDistribution.x1 = pair.First;
                            lineDistribution.x2 = pair.Second + 3.0 * (femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight) + (pair.Second - pair.First) / 6.0);
                        }
                        else
                        {
                            lineDistribution.x1 = pair.First;
                            lineDistribution.x2 = pair.Second;
                        }
                    }

                    break;
            }

            return lineDistribution;
        }

        /// <summary>
        /// Accepts the dimension result only if all six components match the FEM result, stopping
        /// at the first component that fails.
        /// </summary>
        private bool CheckDimensionResult(IDimensionResult dimResult, IFEMResult femResult)
        {
            if (!CheckDimensionResultByForceType(ForceType.ForceX, dimResult, femResult))
            {
                return false;
            }

            if (!CheckDimensionResultByForceType(ForceType.ForceY, dimResult, femResult))
            {
                return false;
            }

            if (!CheckDimensionResultByForceType(ForceType.ForceZ, dimResult, femResult))
            {
                return false;
            }

            if (!CheckDimensionResultByForceType(ForceType.MomentX, dimResult, femResult))
            {
                return false;
            }

            if (!CheckDimensionResultByForceType(ForceType.MomentY, dimResult, femResult))
            {
                return false;
            }

            if (!CheckDimensionResultByForceType(ForceType.MomentZ, dimResult, femResult))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rejects the result as soon as any interval of any of the six distributions has a
        /// non-finite value; empty distributions pass.
        /// </summary>
        private bool IsDimensionResultOK(IDimensionResult dimResult)
        {
            foreach (var dimensionXLoad in dimResult.ForceDistribution.X)
            {
                if (IsLineDistributionNotOK(dimensionXLoad))
                {
                    return false;
                }
            }

            foreach (var item in dimResult.ForceDistribution.Y)
            {
                if (IsLineDistributionNotOK(item))
                {
                    return false;
                }
            }

            foreach (var item in dimResult.ForceDistribution.Z)
            {
                if (IsLineDistributionNotOK(item))
                {
                    return false;
                }
            }

            foreach (var item in dimResult.MomentDistribution.X)
            {
                if (IsLineDistributionNotOK(item))
                {
                    return false;
                }
            }

            foreach (var item in dimResult.MomentDistribution.Y)
            {
                if (IsLineDistributionNotOK(item))
                {
                    return false;
                }
            }

            foreach (var item in dimResult.MomentDistribution.Z)
            {
                if (IsLineDistributionNotOK(item))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Compares the mean over the length of one component, and for every component except
        /// ForceX also its moment resultant, with the FEM result's value from 0 to Length. A
        /// component fails only when the difference is above 0.05 in absolute terms and also above
        /// 0.5 percent of the FEM value.
        /// </summary>
        private static bool CheckDimensionResultByForceType(ForceType forceType, IDimensionResult dimResult, IFEMResult femResult)
        {
            var diff = dimResult.GetResultant(forceType) / dimResult.Length - femResult.Resultant(forceType, 0, femResult.Length, 0, 0);
            // Example: FEM value 20 and dimension mean 20.08 differ by 0.08, above 0.05 but only
            // 0.4 percent, so the component passes. With a FEM value of 0 the ratio is infinite
            // for any non-zero difference, so only the 0.05 limit then decides.
            if (Math.Abs(diff) > 0.05 && Math.Abs(diff / femResult.Resultant(forceType, 0, femResult.Length, 0, 0)) > 0.005)
            {
                return false;
            }

            // The moment resultant of ForceX is not compared.
            if (forceType != ForceType.ForceX)
            {
                diff = dimResult.GetResultantMoment(forceType) / dimResult.Length - femResult.ResultantMoment(forceType, 0, femResult.Length, 0, 0, 0);
                if (Math.Abs(diff) > 0.05 && Math.Abs(diff / femResult.ResultantMoment(forceType, 0, femResult.Length, 0, 0, 0)) > 0.005)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Largest absolute difference in mean value over the six components, multiplied by the
        /// dimension result's length to give a total, which CreateDimensionResults compares with
        /// 1.0.
        /// </summary>
        private static double CheckDifferenceDimensionResult(IDimensionResult dimResult, IFEMResult femResult)
        {
            return Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(0.0, Math.Abs(dimResult.GetResultant(ForceType.ForceX) / dimResult.Length - femResult.Resultant(ForceType.ForceX, 0, femResult.Length, 0, 0))), Math.Abs(dimResult.GetResultant(ForceType.ForceY) / dimResult.Length - femResult.Resultant(ForceType.ForceY, 0, femResult.Length, 0, 0))), Math.Abs(dimResult.GetResultant(ForceType.ForceZ) / dimResult.Length - femResult.Resultant(ForceType.ForceZ, 0, femResult.Length, 0, 0))), Math.Abs(dimResult.GetResultant(ForceType.MomentX) / dimResult.Length - femResult.Resultant(ForceType.MomentX, 0, femResult.Length, 0, 0))), Math.Abs(dimResult.GetResultant(ForceType.MomentY) / dimResult.Length - femResult.Resultant(ForceType.MomentY, 0, femResult.Length, 0, 0))), Math.Abs(dimResult.GetResultant(ForceType.MomentZ) / dimResult.Length - femResult.Resultant(ForceType.MomentZ, 0, femResult.Length, 0, 0))) * dimResult.Length;
        }

        /// <summary>
        /// Same maximum for the moment resultants of all six components, including ForceX, scaled
        /// by length and compared with 3.0 by the caller.
        /// </summary>
        private static double CheckDifferenceMomentDimensionResult(IDimensionResult dimResult, IFEMResult femResult)
        {
            return Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(0.0, Math.Abs(dimResult.GetResultantMoment(ForceType.ForceX) / dimResult.Length - femResult.ResultantMoment(ForceType.ForceX, 0, femResult.Length, 0, 0, 0))), Math.Abs(dimResult.GetResultantMoment(ForceType.ForceY) / dimResult.Length - femResult.ResultantMoment(ForceType.ForceY, 0, femResult.Length, 0, 0, 0))), Math.Abs(dimResult.GetResultantMoment(ForceType.ForceZ) / dimResult.Length - femResult.ResultantMoment(ForceType.ForceZ, 0, femResult.Length, 0, 0, 0))), Math.Abs(dimResult.GetResultantMoment(ForceType.MomentX) / dimResult.Length - femResult.ResultantMoment(ForceType.MomentX, 0, femResult.Length, 0, 0, 0))), Math.Abs(dimResult.GetResultantMoment(ForceType.MomentY) / dimResult.Length - femResult.ResultantMoment(ForceType.MomentY, 0, femResult.Length, 0, 0, 0))), Math.Abs(dimResult.GetResultantMoment(ForceType.MomentZ) / dimResult.Length - femResult.ResultantMoment(ForceType.MomentZ, 0, femResult.Length, 0, 0, 0))) * dimResult.Length;
        }

        /// <summary>
        /// An interval fails when either end value is infinite or NaN, or either position is NaN;
        /// infinite positions are not tested.
        /// </summary>
        private static bool IsLineDistributionNotOK(ILineDistribution lineDistribution)
        {
            return double.IsInfinity(lineDistribution.y1) || double.IsInfinity(lineDistribution.y2) || double.IsNaN(lineDistribution.y1) || double.IsNaN(lineDistribution.y2) || double.IsNaN(lineDistribution.x1) || double.IsNaN(lineDistribution.x2);
        }

        /// <summary>
        /// Under uplift, checks that the result asks nothing of a direction the edge connection
        /// cannot carry: for each of the six directions whose positive or negative stiffness is
        /// below 0.0001, an interval whose end values sum beyond 0.0001 in that sign fails the
        /// whole check. A null connection passes.
        /// </summary>
        private bool CheckDimensionResultToEdgeConnection(IDimensionResult dimResult, IEdgeConnection edgeconnection)
        {
            if (edgeconnection != null)
            {
                if (edgeconnection.Stiffnesses.MovingLocalX.Positive < 0.0001)
                {
                    foreach (var item in dimResult.ForceDistribution.X)
                    {
                        // The sum of y1 and y2 has the sign of the interval's mean value, so an
                        // interval from y1 = -1 to y2 = 2 counts as positive.
                        if (item.y1 + item.y2 > 0.0001)
                        {
                            return false;
                        }
                    }
                }

                if (edgeconnection.Stiffnesses.MovingLocalX.Negative < 0.0001)
                {
                    foreach (var item in dimResult.ForceDistribution.X)
                    {
                        if (item.y1 + item.y2 < -0.0001)
                        {
                            return false;
                        }
                    }
                }

                if (edgeconnection.Stiffnesses.MovingLocalY.Positive < 0.0001)
                {
                    foreach (var item in dimResult.ForceDistribution.Y)
                    {
                        if (item.y1 + item.y2 > 0.0001)
                        {
                            return false;
                        }
                    }
                }

                if (edgeconnection.Stiffnesses.MovingLocalY.Negative < 0.0001)
                {
                    foreach (var item in dimResult.ForceDistribution.Y)
                    {
                        if (item.y1 + item.y2 < -0.0001)
                        {
                            return false;
                        }
                    }
                }

                if (edgeconnection.Stiffnesses.MovingLocalZ.Positive < 0.0001)
                {
                    foreach (var item in dimResult.ForceDistribution.Z)
                    {
                        if (item.y1 + item.y2 > 0.0001)
                        {
                            return false;
                        }
                    }
                }

                if (edgeconnection.Stiffnesses.MovingLocalZ.Negative < 0.0001)
                {
                    foreach (var item in dimResult.ForceDistribution.Z)
                    {
                        if (item.y1 + item.y2 < -0.0001)
                        {
                            return false;
                        }
                    }
                }

                if (edgeconnection.Stiffnesses.RotationLocalX.Positive < 0.0001)
                {
                    foreach (var item in dimResult.MomentDistribution.X)
                    {
                        if (item.y1 + item.y2 > 0.0001)
                        {
                            return false;
                        }
                    }
                }

                if (edgeconnection.Stiffnesses.RotationLocalX.Negative < 0.0001)
                {
                    foreach (var item in dimResult.MomentDistribution.X)
                    {
                        if (item.y1 + item.y2 < -0.0001)
                        {
                            return false;
                        }
                    }
                }

                if (edgeconnection.Stiffnesses.RotationLocalY.Positive < 0.0001)
                {
                    foreach (var item in dimResult.MomentDistribution.Y)
                    {
                        if (item.y1 + item.y2 > 0.0001)
                        {
                            return false;
                        }
                    }
                }

                if (edgeconnection.Stiffnesses.RotationLocalY.Negative < 0.0001)
                {
                    foreach (var item in dimResult.MomentDistribution.Y)
                    {
                        if (item.y1 + item.y2 < -0.0001)
                        {
                            return false;
                        }
                    }
                }

                if (edgeconnection.Stiffnesses.RotationLocalZ.Positive < 0.0001)
                {
                    foreach (var item in dimResult.MomentDistribution.Z)
                    {
                        if (item.y1 + item.y2 > 0.0001)
                        {
                            return false;
                        }
                    }
                }

                if (edgeconnection.Stiffnesses.RotationLocalZ.Negative < 0.0001)
                {
                    foreach (var item in dimResult.MomentDistribution.Z)
                    {
                        if (item.y1 + item.y2 < -0.0001)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The edge number in the message is one-based: LineIndex 0 is shown as EdgeConnection no
        /// 1.
        /// </summary>
        private string GetMessage(IDimensionResult dimensionResult, IElement element)
        {
            string message = $"For loadcombination: {unitOfWork.LoadCombinationRepository.Get(dimensionResult.LoadCombinationGuid).Name} Element: {element.Name} EdgeConnection no {dimensionResult.LineIndex + 1}";
            return message;
        }

        /// <summary>
        /// Line support messages name the support only, without an edge number, and end with a
        /// space before any difference text the caller appends.
        /// </summary>
        private string GetMessage(IDimensionResult dimensionResult, ILineSupport support)
        {
            string message = "For loadcombination: " + unitOfWork.LoadCombinationRepository.Get(dimensionResult.LoadCombinationGuid).Name + " LineSupport: " + support.Name + " ";
            return message;
        }

        /// <summary>
        /// Used for the equilibrium lists, whose lines are per element rather than per load
        /// combination.
        /// </summary>
        private string GetMessage(IElement element)
        {
            string message = "For element: " + element.Name;
            return message;
        }

        private static void ShowError(string title, StringBuilder message)
        {
            var messageboxDialog = new MessageBoxDialogViewModel
            {
                Title = title,
                CancelText = "OK",
            };
            messageboxDialog.MessageStringBuilder.Append(message);

            Application.Current.Dispatcher.Invoke(() =>
            {
                IoC.UI.ShowMessageThreadSafe(messageboxDialog);
            });

            IoC.Logger.Error(title, new Exception(message.ToString()));
        }

        /// <summary>
        /// Checks the difference returned by LoadEquilibrium.LoadDifference for every shell element
        /// of every unique plane and every load combination calculated in FEM-Design. Elements with
        /// force differences are appended to the passed builder and those with moment differences
        /// to the new momentEquilibrium builder, each once with the largest value found, plus a
        /// line about a rough mesh if any of the element's FEM results has fewer than 9 line
        /// results.
        /// </summary>
        private StringBuilder LoadEquilibriumResult(StringBuilder loadEquilibriumResult, out StringBuilder momentEquilibrium)
        {
            double maxPlastic = 0.0;
            momentEquilibrium = new StringBuilder();

            // The repository lists are read once here and filtered per element inside the loops.
            var planes = elementService.GetUniquePlanes();

            List<ILineLoad3D> allElementsLineLoads = unitOfWork.LineLoadRepository.GetAll().ToList();
            List<IPointLoad> allElementsPointLoads = unitOfWork.PointLoadRepository.GetAll().ToList();
            List<ILineLoad3D> allCoverElementsLineLoads = unitOfWork.CoverLineLoadRepository.GetAll().ToList();
            List<IPointLoad> allCoverElementsPointLoads = unitOfWork.CoverPointLoadRepository.GetAll().ToList();

            // Point loads on bars are collected once; each element then takes those lying in its
            // plane and inside its geometry.
            List<IPointLoad> allPointLoadsAssignedToBars = GetPointLoadsAssignedToBars(allElementsPointLoads);

            foreach (var plane in planes)
            {
                var elements = elementJoinedMarkService.GetShellNoCoverElements(plane).ToList();
                var barElements = elementJoinedMarkService.GetTrussElements().ToList();
                List<ILineLoad3D> lineLoadFromOtherPlanes = new List<ILineLoad3D>();
                List<IPointLoad> pointLoadFromOtherPlanes = new List<IPointLoad>();
                // Line loads from other planes are computed only when the plane has shell
                // elements, using the first element's quaternion for the whole plane.
                if (elements.Count() > 0)
                {
                    Quaternion quaternion = elements.FirstOrDefault().Element.Quaternion;
                    lineLoadFromOtherPlanes = loadsFromOtherPlanes.GetLineLoadsFromOtherPlanes(plane, elements, quaternion, false);
                    pointLoadFromOtherPlanes = new List<IPointLoad>();
                }

                foreach (var element in elements)
                {
                    int count = 0;
                    int countMoment = 0;
                    double maxForceResult = 0.0;
                    double maxMomentResult = 0.0;
                    List<IPointLoad> allPointLoadsAssignedToElement = GetAllPointLoadsAssignedToBars(plane, allPointLoadsAssignedToBars, element);

                    foreach (var loadCombination in unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign())
                    {
                        // Loads from other planes are filtered by element and by LoadCaseGuid
                        // equal to the combination's Guid, whereas the element's own line and
                        // point loads and the cover loads are filtered by element only. maxPlastic
                        // comes back from each call and is used in the moment test below.
                        var resultLoadCombination = loadEquilibrium.LoadDifference(
                            plane,
                            allPointLoadsAssignedToElement,
                            pointLoadFromOtherPlanes.Where(x => x.AssignedToElementGuid == element.Element.Guid).Where(x => x.LoadCaseGuid == loadCombination.Guid).ToList(),
                            lineLoadFromOtherPlanes.Where(x => x.AssignedToElementGuid == element.Element.Guid).Where(x => x.LoadCaseGuid == loadCombination.Guid).ToList(),
                            allElementsLineLoads.Where(x => x.AssignedToElementGuid == element.Element.Guid).ToList(),
                            allElementsPointLoads.Where(x => x.AssignedToElementGuid == element.Element.Guid).ToList(),
                            allCoverElementsLineLoads.Where(x => x.AssignedToElementGuid == element.Element.Guid).ToList(),
                            allCoverElementsPointLoads.Where(x => x.AssignedToElementGuid == element.Element.Guid).ToList(),
                            element.Element, barElements, loadCombination, out maxPlastic);

                        // A force difference counts when X or Y exceeds 1.0 in magnitude, and the
                        // value kept is the vector length. Example: X = 0.8 and Y = 0.9 each stay
                        // below 1.0 and do not count, although their length is about 1.2.
                        if (Math.Abs(resultLoadCombination.X) > 1.0 || Math.Abs(resultLoadCombination.Y) > 1.0)
                        {
                            count++;
                            maxForceResult = Math.Max(maxForceResult, Math.Sqrt(resultLoadCombination.X * resultLoadCombination.X + resultLoadCombination.Y * resultLoadCombination.Y));
                        }

                        // A moment difference counts only when |Z| exceeds 3 and also 5 percent of
                        // maxPlastic: Z = 4 with maxPlastic 100 is 4 percent and ignored, with
                        // maxPlastic 50 it is 8 percent and counts.
                        if (Math.Abs(resultLoadCombination.Z) > 3 && Math.Abs(resultLoadCombination.Z) / maxPlastic > 0.05)
                        {
                            countMoment++;
                            maxMomentResult = Math.Max(maxMomentResult, Math.Abs(resultLoadCombination.Z));
                        }
                    }

                    if (count > 0 || countMoment > 0)
                    {
                        bool hasRough = false;
                        foreach (var item in unitOfWork.FEMResultRepository.GetAllFEMResultOnElement(element.Element.Guid))
                        {
                            // Any FEM result of the element with fewer than 9 line results marks
                            // the element as having a rough mesh, added as an extra line in each
                            // list the element appears in.
                            if (item.LineResults.Count < 9)
                            {
                                hasRough = true;
                            }
                        }

                        if (count > 0)
                        {
                            loadEquilibriumResult = loadEquilibriumResult.AppendLine(GetMessage(element.Element) + " (" + maxForceResult.ToString("F1") + " kN)");
                            if (hasRough)
                            {
                                loadEquilibriumResult = loadEquilibriumResult.AppendLine(GetMessage(element.Element) + " has parts with rough mesh");
                            }
                        }

                        if (countMoment > 0)
                        {
                            momentEquilibrium = momentEquilibrium.AppendLine(GetMessage(element.Element) + " (" + maxMomentResult.ToString("F1") + " kNm)");
                            if (hasRough)
                            {
                                momentEquilibrium = momentEquilibrium.AppendLine(GetMessage(element.Element) + " has parts with rough mesh");
                            }
                        }
                    }
                }
            }

            return loadEquilibriumResult;
        }

        /// <summary>
        /// Collects the point loads assigned to any bar element by comparing AssignedToElementGuid
        /// with each bar's Guid.
        /// </summary>
        private List<IPointLoad> GetPointLoadsAssignedToBars(List<IPointLoad> pointLoads)
        {
            List<IPointLoad> pointLoadsAssignedToBars = new List<IPointLoad>();
            foreach (var barElement in elementJoinedMarkService.GetAllBarElements().ToList().Select(x => x.Element.Guid).ToList())
            {
                foreach (var pointLoad in pointLoads)
                {
                    if (pointLoad.AssignedToElementGuid == barElement)
                    {
                        pointLoadsAssignedToBars.Add(pointLoad);
                    }
                }
            }

            return pointLoadsAssignedToBars;
        }

        /// <summary>
        /// Keeps the bar point loads that act on the given element: within 5 of the plane, inside
        /// the element's geometry after transforming to its local coordinates with its quaternion
        /// and placement, and not matched by IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint.
        /// </summary>
        public List<IPointLoad> GetAllPointLoadsAssignedToBars(Plane plane, List<IPointLoad> pointLoadsAssignedToBars, IElementDefinition<ICoverMark> element)
        {
            List<IPointLoad> pointLoadsAssignedToElement = new List<IPointLoad>();

            foreach (var pointLoad in pointLoadsAssignedToBars)
            {
                Point2D pointOnElement = pointLoad.Placement.TransformGlobalToLocal(element.Element.Quaternion, element.Element.Placement);
                if (plane.IsPointOnPlane(pointLoad.Placement, 5) && element.Mark.Geometry.IsPointInside(pointOnElement) && !element.Mark.Geometry.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(pointOnElement))
                {
                    pointLoadsAssignedToElement.Add(pointLoad);
                }
            }

            return pointLoadsAssignedToElement;
        }
        #endregion Methods
    }
}
