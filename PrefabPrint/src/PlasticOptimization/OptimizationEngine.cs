/*
 * Runs a plastic load-distribution optimization, by linear programming, for the load combinations
 * the repository reports as calculated, and reports utilizations and diagnostics through a
 * progress dialog. OptimizeLoadCombinations is the entry point: it resets per-run state, then
 * calls OptimizeSolution on the whole model for each combination. On success it saves results,
 * checks each shell's equilibrium and reports the larger of edge and anchorage utilization. When
 * the whole-model problem has no finite optimum, each shell is re-solved in a small model with its
 * neighbours, and for shells that still fail CheckShellCapacity compares the applied load with
 * summed edge capacities. All messages collect in the shared notInEquilibrium builder and appear
 * in one warning log after the last combination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common;
using Common.Enum;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Language;
using Common.ViewModels.Dialogs.ProgressBox;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.DataTransferObject.Enums;
using Domain.Language.PlasticOptimization;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Stiffness;
using Domain.Services.Bar.Anchorage;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.Services.Loads;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using Google.OrTools.LinearSolver;
using MoreLinq;
using PrefabPrint.PlasticOptimization.Connections;
using PrefabPrint.PlasticOptimization.Dialog;
using PrefabPrint.PlasticOptimization.Elements;
using PrefabPrint.PlasticOptimization.Services;
using PrefabPrint.PlasticOptimization.Services.Builder;
using PrefabPrint.PlasticOptimization.Services.Builder.Supports;
using PrefabPrint.PlasticOptimization.Supports;
using PrefabPrint.PlasticOptimization.Utilization.Forces;
using PrefabPrint.Services.Bars.Anchorage;

namespace PrefabPrint.PlasticOptimization
{
    /// <summary>
    /// Holds per-run state in fields: the current model, diagnostics, the no-solution list and the
    /// anchorage lookup. One instance therefore serves one optimization run at a time, and
    /// OptimizeLoadCombinations resets that state before solving.
    /// </summary>
    public class OptimizationEngine : IOptimizationEngine
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadsInLoadCombinations loadsInLoadCombinations;
        private readonly IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager;
        private readonly IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager;
        private readonly IPlasticDialogOptimizationProgress plasticDialogOptimizationProgress;
        private readonly ILoadCombinationManager loadCombinationManager;
        private readonly IPlasticElementsBuilder plasticElementsBuilder;
        private readonly PlasticSupportBuilder plasticSupportBuilder;

        /// <summary>
        /// elementForces is stored here and reset by OptimizeLoadCombinations, through its
        /// Initialize call, before any combination is solved.
        /// </summary>
        public OptimizationEngine(ILoadsInLoadCombinations loadsInLoadCombinations, ElementForces elementForces,
            IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager, 
            IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager, 
            IPlasticDialogOptimizationProgress plasticDialogOptimizationProgress, ILoadCombinationManager loadCombinationManager, 
            IUnitOfWork unitOfWork, IPlasticElementsBuilder plasticElementsBuilder, PlasticSupportBuilder plasticSupportBuilder)
        {
            this.loadsInLoadCombinations = loadsInLoadCombinations;
            this.elementForces = elementForces;
            this.designEdgeConnectionCapacityUtilizationManager = designEdgeConnectionCapacityUtilizationManager;
            this.anchorageCapacityUtilizationManager = anchorageCapacityUtilizationManager;
            this.plasticDialogOptimizationProgress = plasticDialogOptimizationProgress;
            this.loadCombinationManager = loadCombinationManager;
            this.unitOfWork = unitOfWork;
            this.plasticElementsBuilder = plasticElementsBuilder;
            this.plasticSupportBuilder = plasticSupportBuilder;
        }

        private readonly PlasticOptimizationLanguage plasticOptimizationLanguage = new PlasticOptimizationLanguage();
        /// <summary>
        /// Model being optimized in the current run; set by OptimizeLoadCombinations and read by
        /// the private helpers.
        /// </summary>
        private PlasticElements plasticElements;
        /// <summary>
        /// Full-model elements passed in by the caller; used only to build fake point supports when
        /// a single shell is re-solved.
        /// </summary>
        private PlasticElements elementsFullModelMode;
        /// <summary>
        /// Diagnostic text shared by OptimizeSolution, EquilibriumCheck and CheckShellCapacity;
        /// shown as one warning log if it is non-empty at the end of a run.
        /// </summary>
        private StringBuilder notInEquilibrium;
        private readonly ElementForces elementForces;
        /// <summary>
        /// Combinations whose optimization had no finite result in this run; cleared in Initialize.
        /// </summary>
        private readonly List<ILoadCombination> loadCombinationsNoSolution = new List<ILoadCombination>();
        private DialogProgressBoxViewModel dialogProgressBoxViewModel;
        /// <summary>
        /// Built from the full model's anchorages only when a whole-model solve fails, and it must
        /// be set before OptimizeSingleElement, which reads it.
        /// </summary>
        private AnchorageDictionary anchorageDictionary; 
		
        /// <summary>
        /// Solves each load combination in turn and writes one rounded utilization line per
        /// combination to the progress dialog. Combinations already flagged as having no plastic
        /// solution are skipped without solving; combinations that fail here are flagged and
        /// listed.
        /// </summary>
        public void OptimizeLoadCombinations(PlasticElements elements, FakeSupportsContainer fakeSupports, PlasticElements plasticElementsFullModelMode)
        {
            Initialize();
            plasticElements = elements;
            elementsFullModelMode = plasticElementsFullModelMode;
            // With no combinations the method ends before the diagnostic builder is replaced, so
            // the warning step at the end is not reached.
            var loadCombinations = unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().ToList();
            if (!loadCombinations.Any())
            {
                return;
            }
            dialogProgressBoxViewModel.MessageStringBuilder.AppendLine();
            // Reset the stored FEM element loads before EquilibriumCheck reads them through
            // GetLoad.
            elementForces.Initialize();
            notInEquilibrium = new StringBuilder();
            // Guids of all shells, used to look up the largest edge-connection utilization for
            // each combination.
            var edgeGuids = plasticElements.GetShellElements().Select(x => x.GetElementGuid()).ToList();
            var anchorages = elements.GetAnchorages();
            foreach (var loadCombination in loadCombinations)
            {
                // A combination already flagged false gets a generic no-solution line and is not
                // solved again.
                if (!loadCombination.IsPlasticSolutionFound)
                {
                    dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(plasticOptimizationLanguage.NoSolutionStorey);
                    continue;
                }
                plasticDialogOptimizationProgress.StartIteration();
                // This line is temporary: both outcomes below remove the last non-empty line and
                // write the result in its place.
                dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(plasticOptimizationLanguage.Calculating + " " + loadCombination.Name);
                var loadCombinationId = loadCombination.Guid;
                // The same self-weight coefficient goes to the whole-model solve and to any
                // per-shell re-solve.
                var gammaSelfWeight = loadCombinationManager.GetSelfWeightPartialCoefficient(loadCombinationId);
                double maximumUtilization;
                if (OptimizeSolution(loadCombination, gammaSelfWeight))
                {
                    // Results are saved first; the utilization managers below are then queried
                    // with the same combination Guid.
                    plasticElements.SaveResults(unitOfWork, loadCombination.Guid);
                    fakeSupports.SaveLoadsFromFakeSupports(plasticElements);
                    // Shells flagged OnlyUseEdgesConnectedToStorey are left out of the equilibrium
                    // check, as they are in the per-shell diagnosis.
                    foreach (var element in plasticElements.GetShellElements().Where(x => !x.OnlyUseEdgesConnectedToStorey))
                    {
                        EquilibriumCheck(element, loadCombination, fakeSupports);
                    }
                    var edgeUtil =
                        designEdgeConnectionCapacityUtilizationManager.GetMaximumUtilizationNoDetach(loadCombination.Guid,
                            edgeGuids);
                    var anchorageUtil = anchorageCapacityUtilizationManager.MaximumUtilizationInLoadCombination(anchorages, loadCombination.Guid);
                    // The reported value is the larger of the two ratios; for example, edge 0.82
                    // and anchorage 0.91 give 0.91, shown below as 91 %.
                    maximumUtilization = Math.Max(edgeUtil, anchorageUtil);
                }
                else
                {
                    // Only the failure path records the combination, and the flag is cleared so
                    // that later runs skip it at the check above.
                    loadCombinationsNoSolution.Add(loadCombination);
                    dialogProgressBoxViewModel.MessageStringBuilder.RemoveLastNonEmptyLine();
                    dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(loadCombination.Name + " - " + plasticOptimizationLanguage.NoSolution);
                    loadCombination.IsPlasticSolutionFound = false;
                    continue;
                }

                // Replace the "Calculating" line with the result; a utilization of 0.874 becomes
                // 87.4 and is rounded to 87 %.
                dialogProgressBoxViewModel.MessageStringBuilder.RemoveLastNonEmptyLine();
                dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(
                    $"{loadCombination.Name} {plasticOptimizationLanguage.Utilization} {(maximumUtilization * 100).Round(0)} %");
            }

            // If any elements are not in equilibrium, log a message.
            if (0 >= notInEquilibrium.Length)
            {
                return;
            }
            // All collected equilibrium and solvability messages go into one warning log, shown
            // through the thread-safe UI call.
            var dialogViewModel = new MessageLogBoxDialogViewModel() { Icon = InformationTypeEnum.Warning };
            dialogViewModel.MessageStringBuilder.Append(notInEquilibrium.ToString());
            IoC.UI.ShowMessageLogThreadSafe(dialogViewModel);
            foreach (var combination in loadCombinationsNoSolution)
            {
                combination.IsPlasticSolutionFound = false;
            }
        }

        /// <summary>
        /// Prepares a run by clearing the no-solution list and obtaining the progress dialog view
        /// model. The view model is requested again, with no delay, until the UI returns one, so
        /// the method does not return while it is null.
        /// </summary>
        private void Initialize()
        {
            loadCombinationsNoSolution.Clear();
            dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
            while (null == dialogProgressBoxViewModel)
            {
                dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
            }
        }

        /// <summary>
        /// Solves the whole model for one combination and returns whether the optimum is finite. On
        /// failure it diagnoses each shell separately and writes the findings to notInEquilibrium
        /// before returning false.
        /// </summary>
        private bool OptimizeSolution(ILoadCombination loadCombination, double gammaSelfWeight)
        {
            // The objective depends on the combination and on whether the project's redistribution
            // type is PlasticOptimized; per-shell re-solves always pass false.
            var objectiveFunction = plasticElements.SetLoadCombination(loadCombination, gammaSelfWeight, 
                unitOfWork.OtherProjectInformationRepository.GetRedistributionType() == RedistributionTypeEnum.PlasticOptimized);
            // Only the finiteness of this value is used: an infinite or NaN result from
            // OptimizeElements stays infinite or NaN after it is subtracted from 100, and that
            // marks the problem as unsolved.
            var normalizedUtil = 100 - plasticElements.OptimizeElements(objectiveFunction);
          
            var result = !double.IsInfinity(normalizedUtil) && !double.IsNaN(normalizedUtil);
            if (result)
            {
                return true;
            }

            // Only OptimizeSingleElement needs the anchorage lookup, so it is built here on the
            // failure path, before the loop calls that method.
            anchorageDictionary = new AnchorageDictionary(plasticElements.GetAnchorages());

            // Skriver linjer for at hjælpe med at finde problemet. 
            bool error = false;
            // Each shell not limited to storey edges is re-solved alone; only shells whose own
            // problem also has no finite optimum are reported.
            foreach (var plasticShellElement in plasticElements.GetShellElements().Where(x => !x.OnlyUseEdgesConnectedToStorey))
            {
                var singleResultValue = OptimizeSingleElement(plasticShellElement, loadCombination, gammaSelfWeight);
                if (!double.IsInfinity(singleResultValue) && !double.IsNaN(singleResultValue)) continue;

                // The header naming the combination is written once, before the first unsolvable
                // shell.
                if (!error)
                {
                    notInEquilibrium.AppendLine("Error calculating load combination \"" + loadCombination.Name + "\":");
                    error = true;
                }
                notInEquilibrium.AppendLine(plasticShellElement.GetShell().Element.Name + " is not solvable.");
                // The capacity check adds direction-specific reasons why this shell cannot be
                // balanced.
                CheckShellCapacity(plasticShellElement, loadCombination);
            }
            // A blank line separates this combination's messages from the next one's.
            if (notInEquilibrium.Length > 0)
            {
                notInEquilibrium.AppendLine();
            }
            return false;
        }

        /// <summary>
        /// Builds a small linear program around one shell and returns 100 minus its optimum, which
        /// is infinite or NaN when the shell cannot be balanced.
        /// </summary>
        private double OptimizeSingleElement(PlasticShellElement plasticShellElement, ILoadCombination loadCombination,
            double gammaSelfWeight)
        {
            // GLOP is the OR-Tools linear programming solver; the feasibility tolerance of 0.1
            // bounds how far constraints may be violated in this diagnostic solve.
            var solver = Solver.CreateSolver("GLOP");
            solver.SetSolverSpecificParametersAsString("solution_feasibility_tolerance :1e-1");
            var shells = plasticElementsBuilder.GetShells(solver, new List<Guid> {plasticShellElement.GetShell().Element.Guid}, 1);
            var storey = plasticShellElement.GetShell().GetStorey();
            // Trusses are rebuilt on the new solver, then kept only when their element Guid also
            // appears among the full model's trusses.
            var trusses = plasticElementsBuilder.GetTrusses(solver, shells, plasticElements, anchorageDictionary,
                new List<PlasticTruss>()).Where(x => plasticElements.GetTrusses().Select(t => t.Truss.Element.Guid).Contains(x.Truss.Element.Guid)).ToList();
            var fakeEdges = plasticElementsBuilder.GetFakeEdgeConnections(plasticShellElement, plasticElements);
            // Line supports are built while shells holds only the target shell, so neighbours
            // added below get none.
            var lineSupports = plasticSupportBuilder.GetLineSupports(solver, shells);
            // Fake point supports come from the anchorages of the kept trusses, using the target
            // shell's storey and the full-model elements.
            var fakePointSupports =
                plasticElementsBuilder.GetFakePointSupports(anchorageDictionary.GetAnchorages(trusses.Select(x => x.Truss.Element.Guid)).ToList(),
                    shells,
                    storey,
                    elementsFullModelMode);
            var pointSupports =
                plasticSupportBuilder.GetPointSupports(solver, trusses, fakePointSupports);

            // Neighbours are the distinct shells on the other side of any of the target shell's
            // edges.
            var edgeConnectedShellsGuids =
                plasticShellElement.GetEdges().SelectMany(x => x.ConnectedTo.Select(y => y.GetShellElement().GetShell().Element.Guid)).Distinct().ToList();
            // Each neighbour keeps only the edges connected to the target's storey, as read from
            // the repository, before it joins the model.
            foreach (var shell in plasticElementsBuilder.GetShells(solver, edgeConnectedShellsGuids, shells.Count + 1))
            {
                shell.RemoveEdgesNotConnectedToStorey(unitOfWork.StoreyRepository.Get(plasticShellElement.GetShell().GetStorey().Guid));
                shells.Add(shell);
            }

            // The small model has no point connections, and all its parts are built on the same
            // solver.
            var elements = new PlasticElements(solver, anchorageDictionary, shells, trusses, lineSupports, pointSupports, new List<IPlasticPointConnection>());
            // For each shell restricted to storey edges, edges that do not touch the target shell
            // are dropped and fake edge limits are set. ToList lets edges be removed while
            // iterating, and the fakeEdges lookup needs an entry for every such shell.
            foreach (var shell in elements.GetShellElements().Where(x => x.OnlyUseEdgesConnectedToStorey))
            {
                foreach (var edge in shell.GetEdges().Where(x => x.ConnectedTo.All( y => y.GetShellElement().GetShell().Element.Guid != plasticShellElement.GetShell().Element.Guid)).ToList())
                {
                    shell.RemoveEdge(edge);
                }
                shell.SetLimits(fakeEdges[shell.GetElementGuid()]);
            }
            // Redistribution is passed as false here, whatever the project setting.
            var fakeObjectiveFunction = elements.SetLoadCombination(loadCombination, gammaSelfWeight, false);
            return 100 - elements.OptimizeElements(fakeObjectiveFunction);
        }

        /// <summary>
        /// Compares the forces applied to a solved shell with the sum of its dead load, fake edge
        /// forces, fake support loads, point connection results and FEM loads, and logs each part
        /// that differs.
        /// </summary>
        private void EquilibriumCheck(PlasticShellElement shell, ILoadCombination loadCombination, FakeSupportsContainer fakeSupports)
        {
            // All moments are taken about a new Point3D, the same reference passed to the load
            // lookup and to the fake edge moment.
            var momentAround = new Point3D();
            var force = loadsInLoadCombinations.GetForcesOnElement(shell.GetElementGuid(), loadCombination.Guid, momentAround);
            // Dead load and fake edge terms enter with a minus sign, fake support and FEM loads
            // with a plus sign, and each point connection's resultant and moment (without mass)
            // with a minus sign.
            var dimForce = new Point3D().Subtract(shell.GetDeadLoadForce());
            var dimMoment = new Point3D().Subtract(shell.GetDeadLoadMoment());
            dimForce.Subtract(shell.GetFakeEdgeForceOnElement());
            dimMoment.Subtract(shell.GetFakeEdgeMomentAroundPoint(momentAround));

            var fakeForces = fakeSupports.GetLoadInLoadCombination(shell.GetElementGuid(), loadCombination.Guid);

            dimForce.Add(fakeForces.Force);
            dimMoment.Add(fakeForces.Moment);

            shell.GetPlasticPointConnections().ForEach(x => dimForce.Subtract(x.GetGlobalResultantNoMass()));
            shell.GetPlasticPointConnections().ForEach(x => dimMoment.Subtract(x.GetMomentAroundPointNoMass(momentAround)));

            // The FEM load lookup is indexed by combination Guid and needs an entry for this
            // combination.
            var fem = elementForces.GetLoad(shell.GetElementGuid());
            dimForce.Add(fem[loadCombination.Guid].Force);
            dimMoment.Add(fem[loadCombination.Guid].Moment);

            var area = new Forces3D(dimForce, dimMoment);
            // sub is the difference; both its parts are tested with IsZero(1), and a header line
            // plus one line per failing part are written.
            var sub = force.Subtract(area);

            if (!sub.Moment.IsZero(1) || !sub.Force.IsZero(1))
            {
                notInEquilibrium.AppendLine(plasticOptimizationLanguage.ShellNotInEquilibrium + ". "
                                            + shell.GetShell().Element.Name + " " + plasticOptimizationLanguage.NotInEquilibriumLoadCombination + " \"" + loadCombination.Name + "\".");
                if (!sub.Force.IsZero(1))
                {
                    notInEquilibrium.AppendLine("The force is of by " + sub.Force.GetStringMessage());
                }
                if (!sub.Moment.IsZero(1))
                {
                    notInEquilibrium.AppendLine("The moment is of by " + sub.Moment.GetStringMessage());
                }
            }
        }

        /// <summary>
        /// Explains a failed shell by comparing the applied load, in shell-local axes, with
        /// capacities summed over its supported or connected edges. Only zero capacities are
        /// detected; magnitudes are not compared.
        /// </summary>
        private void CheckShellCapacity(PlasticShellElement plasticShellElement, ILoadCombination loadCombination)
        {
            var shell = plasticShellElement.GetShell();
            var typeName = shell.Element.Name;
            // Edges with neither supports nor connections are ignored.
            var edges = plasticShellElement.GetEdges().Where(e => e.ConnectedSupports.Any() || e.ConnectedTo.Any()).ToList();
            var quaternion = plasticShellElement.GetShell().Element.Quaternion;

            // The quaternion's left, up and forward vectors serve as local x, y and z when the
            // force is projected.
            var rotationCoordinateLocal = quaternion.GetLeftVector();
            var floorRight = quaternion.GetUpVector();
            var truss = quaternion.GetForwardVector();

            var shellLoadFem = plasticShellElement.ForcesOnElement;
            // The applied load is the FEM force and moment for the combination plus the shell's
            // dead load.
            var force = shellLoadFem.GetLoadCombinationForce(loadCombination.Guid).Force.Add(plasticShellElement.GetDeadLoadForce());
            var moment = shellLoadFem.GetLoadCombinationForce(loadCombination.Guid).Moment.Add(plasticShellElement.GetDeadLoadMoment());

            var position = shell.Mark.Geometry.CenterOfGravity().TransformLocalToGlobal(shell.Element.Quaternion, shell.Element.Placement);
            // Adding force × position equals subtracting position × force, which shifts the moment
            // reference by position; DeepCopy keeps force itself unchanged for the projections
            // below.
            var m = force.DeepCopy().CrossProduct(position);
            // The shifted moment is rotated by the inverse shell rotation into local axes. Only
            // its local z part is checked, rounded to three decimals like the force components.
            var localMoment = moment.DeepCopy().Add(m).Round(6).DeepCopy()
                .Rotate(shell.Element.Quaternion.DeepCopy().Inverse()).Round(6);
            var x = Math.Round(force.DotProduct(rotationCoordinateLocal), 3);
            var y = Math.Round(force.DotProduct(floorRight), 3);
            var z = Math.Round(force.DotProduct(truss), 3);
            var localZ = Math.Round(localMoment.Z, 3);

            // Summed capacities start at zero; RotationLocalX and RotationLocalY stay zero and are
            // never checked.
            var plasticLimits = new PlasticLimits
            {
                MovingLocalX = new PlasticLimit
                {
                    Negative = 0,
                    Positive = 0
                },
                MovingLocalY = new PlasticLimit
                {
                    Negative = 0,
                    Positive = 0
                },
                MovingLocalZ = new PlasticLimit
                {
                    Negative = 0,
                    Positive = 0
                },
                RotationLocalX = new PlasticLimit
                {
                    Negative = 0,
                    Positive = 0
                },
                RotationLocalY = new PlasticLimit
                {
                    Negative = 0,
                    Positive = 0
                },
                RotationLocalZ = new PlasticLimit
                {
                    Negative = 0,
                    Positive = 0
                }
            };
            foreach (var edge in edges)
            {
                // The edge limit is rotated by the edge rotation and then by the inverse shell
                // rotation into shell-local axes; DeepCopy before each Rotate leaves edgeLimit in
                // edge axes for GetRotationCapacity.
                var edgeLimit = edge.EdgeConnection.PlasticLimits.GetLimit(edge.EdgeConnection.Stiffnesses);
                var connectionLimit = edgeLimit.
                    DeepCopy<IPlasticLimits>().
                    Rotate(edge.GetQuaternion()).
                    DeepCopy<IPlasticLimits>().
                    Rotate(quaternion.DeepCopy().Inverse());

                plasticLimits.MovingLocalX.Negative = plasticLimits.MovingLocalX.Negative + connectionLimit.MovingLocalX.Negative;
                plasticLimits.MovingLocalX.Positive = plasticLimits.MovingLocalX.Positive + connectionLimit.MovingLocalX.Positive;
                plasticLimits.MovingLocalY.Negative = plasticLimits.MovingLocalY.Negative + connectionLimit.MovingLocalY.Negative;
                plasticLimits.MovingLocalY.Positive = plasticLimits.MovingLocalY.Positive + connectionLimit.MovingLocalY.Positive;
                plasticLimits.MovingLocalZ.Negative = plasticLimits.MovingLocalZ.Negative + connectionLimit.MovingLocalZ.Negative;
                plasticLimits.MovingLocalZ.Positive = plasticLimits.MovingLocalZ.Positive + connectionLimit.MovingLocalZ.Positive;
                // Rotation capacity about local z is not rotated like the others; it comes from
                // how each edge's translation capacity acts around the centre of gravity.
                var rotationCapacity = GetRotationCapacity(edge, position, plasticShellElement, edgeLimit);
                plasticLimits.RotationLocalZ.Negative = plasticLimits.RotationLocalZ.Negative + rotationCapacity.Negative;
                plasticLimits.RotationLocalZ.Positive = plasticLimits.RotationLocalZ.Positive + rotationCapacity.Positive;
            }

            // A load in the negative direction must be resisted by positive capacity, and the
            // reverse. For example, x = -2.5 with MovingLocalX.Positive = 0 gives the negative-x
            // message. A zero component gives no message, and only one direction is tested per
            // axis.
            if (x < 0 && plasticLimits.MovingLocalX.Positive == 0)
                notInEquilibrium.AppendLine(typeName + " cannot obtain load applied in its negative x-direction.");
            else if (x > 0 && plasticLimits.MovingLocalX.Negative == 0)
                notInEquilibrium.AppendLine(typeName + " cannot obtain load applied in its positive x-direction.");

            if (y < 0 && plasticLimits.MovingLocalY.Positive == 0)
                notInEquilibrium.AppendLine(typeName + " cannot obtain load applied in its negative y-direction.");
            else if (y > 0 && plasticLimits.MovingLocalY.Negative == 0)
                notInEquilibrium.AppendLine(typeName + " cannot obtain load applied in its positive y-direction.");

            if (z < 0 && plasticLimits.MovingLocalZ.Positive == 0)
                notInEquilibrium.AppendLine(typeName + " cannot obtain load applied in its negative z-direction.");
            else if (z > 0 && plasticLimits.MovingLocalZ.Negative == 0)
                notInEquilibrium.AppendLine(typeName + " cannot obtain load applied in its positive z-direction.");

            // backAndForth is true when x or y capacity exists in both directions, or when x + y
            // is not zero; for example, x = 1.5 and y = -1.5 with only one-way capacities give
            // false.
            var backAndForth = (plasticLimits.MovingLocalX.Negative > 0 && plasticLimits.MovingLocalX.Positive > 0) ||
                               (plasticLimits.MovingLocalY.Negative > 0 && plasticLimits.MovingLocalY.Positive > 0) || x + y != 0;

            // A clockwise (negative) moment needs positive rotation capacity; after this message
            // the method returns, so the counterclockwise test does not run.
            if (localZ < 0 && (plasticLimits.RotationLocalZ.Positive == 0 || !backAndForth))
            {
                notInEquilibrium.AppendLine(typeName + " cannot obtain moment applied clockwise to its z-axis.");
                return;
            }

            // This message is written when localZ is positive with no negative rotation capacity,
            // or when backAndForth is false, whatever localZ is.
            if ((localZ > 0 && plasticLimits.RotationLocalZ.Negative == 0) || !backAndForth)
                notInEquilibrium.AppendLine(typeName + " cannot obtain load applied counterclockwise to its z-axis.");
        }

        /// <summary>
        /// Sums one edge's translation capacities into a rotation capacity about the wall's centre
        /// of gravity. The sign of ClockWiseCheck decides whether the edge's negative and positive
        /// capacities keep their sides or swap; a zero sign adds nothing.
        /// </summary>
        private IPlasticLimit GetRotationCapacity(PlasticEdge plasticEdge, Point3D wallCenterOfGravity, PlasticShellElement plasticShellElement, IPlasticLimits edgePlasticLimit)
        {
            var plasticLimit = new PlasticLimit
            {
                Negative = 0,
                Positive = 0
            };
            var shellNormal = plasticShellElement.GetShell().Element.GetPlane().NormalVector3D;
            var edgeLine = plasticEdge.Get3DLineSegment();

            // Edge-axis x capacity counts by the turning sign of the edge line itself; a positive
            // result keeps Negative with Negative and Positive with Positive.
            var clockWiseCheck = ClockWiseCheck(wallCenterOfGravity, edgeLine, shellNormal);

            if (clockWiseCheck > 0)
            {
                plasticLimit.Negative = plasticLimit.Negative + edgePlasticLimit.MovingLocalX.Negative;
                plasticLimit.Positive = plasticLimit.Positive + edgePlasticLimit.MovingLocalX.Positive;
            }
            else if (clockWiseCheck < 0)
            {
                plasticLimit.Negative = plasticLimit.Negative + edgePlasticLimit.MovingLocalX.Positive;
                plasticLimit.Positive = plasticLimit.Positive + edgePlasticLimit.MovingLocalX.Negative;
            }

            // Edge-axis y capacity is tested at each end of the edge, along the perpendicular
            // between the line and the centre of gravity, so it can be added twice.
            var perpendicularVectorFromPointToLine
                = edgeLine.Get3DLine().PerpendicularVectorFromPointToLine(wallCenterOfGravity);

            // The segment from Point1 runs along the negated perpendicular vector; its turning
            // sign about the normal decides the y mapping at this end.
            var x1 = LineSegment3D.NewLineSegment().Point1(edgeLine.Point1).Point2(edgeLine.Point1.DeepCopy().Subtract(perpendicularVectorFromPointToLine));
            clockWiseCheck = ClockWiseCheck(wallCenterOfGravity, x1, shellNormal);

            if (clockWiseCheck > 0)
            {
                plasticLimit.Negative = plasticLimit.Negative + edgePlasticLimit.MovingLocalY.Negative;
                plasticLimit.Positive = plasticLimit.Positive + edgePlasticLimit.MovingLocalY.Positive;
            }
            else if (clockWiseCheck < 0)
            {
                plasticLimit.Negative = plasticLimit.Negative + edgePlasticLimit.MovingLocalY.Positive;
                plasticLimit.Positive = plasticLimit.Positive + edgePlasticLimit.MovingLocalY.Negative;
            }

            // The same test at Point2; if the two ends give opposite signs, their y contributions
            // use opposite mappings.
            var x2 = LineSegment3D.NewLineSegment().Point1(edgeLine.Point2).Point2(edgeLine.Point2.DeepCopy().Subtract(perpendicularVectorFromPointToLine));
            clockWiseCheck = ClockWiseCheck(wallCenterOfGravity, x2, shellNormal);

            if (clockWiseCheck > 0)
            {
                plasticLimit.Negative = plasticLimit.Negative + edgePlasticLimit.MovingLocalY.Negative;
                plasticLimit.Positive = plasticLimit.Positive + edgePlasticLimit.MovingLocalY.Positive;
            }
            else if (clockWiseCheck < 0)
            {
                plasticLimit.Negative = plasticLimit.Negative + edgePlasticLimit.MovingLocalY.Positive;
                plasticLimit.Positive = plasticLimit.Positive + edgePlasticLimit.MovingLocalY.Negative;
            }

            return plasticLimit;
        }

        /// <summary>
        /// Returns the turning sign of a segment seen from a point: the cross product of the
        /// vectors between the point and the two ends, dotted with the normal. For point (0,0,0),
        /// ends (1,0,0) and (0,1,0) and normal (0,0,1) the result is 1; a segment in line with the
        /// point gives 0.
        /// </summary>
        private static double ClockWiseCheck(Point3D wallCenterOfGravity, LineSegment3D lineSegment, Point3D shellNormal)
        {
            var lineSegment1 = new Point3D(wallCenterOfGravity, lineSegment.Point1);
            var lineSegment2 = new Point3D(wallCenterOfGravity, lineSegment.Point2);
            var p = lineSegment1.CrossProduct(lineSegment2);
            return p.DotProduct(shellNormal);
        }
    }
}
