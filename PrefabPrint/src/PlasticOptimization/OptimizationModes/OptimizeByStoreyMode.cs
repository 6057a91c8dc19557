/*
 * Runs the plastic optimisation one storey at a time, from the highest storey down, with one GLOP
 * linear solver and a full plastic model built once up front. For each storey it gathers that
 * storey's shells and trusses, their line and point supports, and lower-storey shells connected to
 * them, then hands the set to the optimisation engine. fakeSupports and calculatedTrusses are
 * created once and passed into every storey's calls. Point loads found in fakeSupports become
 * point connections for the storey being calculated. With fewer than two storeys the whole model
 * is optimised in one pass.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Storey;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Google.OrTools.LinearSolver;
using MoreLinq;
using PrefabPrint.PlasticOptimization.Elements;
using PrefabPrint.PlasticOptimization.Supports;
using PrefabPrint.PlasticOptimization.Utilization.Forces;
using PrefabPrint.Services.Bars.Anchorage;

#endregion

namespace PrefabPrint.PlasticOptimization.OptimizationModes {
    public class OptimizeByStoreyMode : IOptimizeModel {
        private readonly IUnitOfWork                                             unitOfWork;
        private readonly FullPlasticModelElementBuilder                          fullPlasticModelElementBuilder;
        private readonly IElementJoinedMarkService                               elementJoinedMarkService;
        private readonly Services.Builder.IPlasticElementsBuilder                plasticElementsBuilder;
        private readonly Services.ElementForces                              elementForces;
        private readonly Services.Builder.Supports.PlasticSupportBuilder         plasticSupportBuilder;
        private readonly IOptimizationEngine                                     optimizationEngine;
        private          Common.ViewModels.Dialogs.ProgressBox.DialogProgressBoxViewModel dialogProgressBoxViewModel;
        /// <summary>
        /// Per-storey state that each loop pass overwrites; the private helpers read plasticShells,
        /// so they only make sense inside that loop after it is set.
        /// </summary>
        private          IList<PlasticShellElement>                              plasticShells;
        private          IList<PlasticLineSupport>                               plasticLineSupports;
        private          IList<PlasticPointSupport>                              plasticPointSupports;
        private          IList<PlasticTruss>                                     plasticTrusses;

        public OptimizeByStoreyMode(IUnitOfWork         unitOfWork,
                                    FullPlasticModelElementBuilder fullPlasticModelElementBuilder,
                                    IElementJoinedMarkService               elementJoinedMarkService,
                                    Services.Builder.IPlasticElementsBuilder plasticElementsBuilder,
                                    Services.Builder.Supports.PlasticSupportBuilder plasticSupportBuilder,
                                    IOptimizationEngine                              optimizationEngine,
                                    Services.ElementForces elementForces) {
            this.unitOfWork                    = unitOfWork;
            this.fullPlasticModelElementBuilder     = fullPlasticModelElementBuilder;
            this.elementJoinedMarkService      = elementJoinedMarkService;
            this.plasticElementsBuilder        = plasticElementsBuilder;
            this.elementForces                 = elementForces;
            this.plasticSupportBuilder         = plasticSupportBuilder;
            this.optimizationEngine            = optimizationEngine;
        }

        public void Optimize() {
            elementForces.Initialize();
            var solver = Solver.CreateSolver("GLOP");
            // Loosens the primal feasibility tolerance to 0.1, the same setting the full-model
            // mode uses.
            solver.SetSolverSpecificParametersAsString("solution_feasibility_tolerance :1e-1");

            var storeys =
                unitOfWork.StoreyRepository.GetAll().OrderByDescending(x => x.Height).ToList();
            var fakeSupports = new FakeSupportsContainer();
            var elements     = fullPlasticModelElementBuilder.GetPlasticElements(solver);

            dialogProgressBoxViewModel =
                IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
            // The request repeats until a view model comes back, because MessageStringBuilder is
            // written to right after; there is no limit on attempts.
            while (dialogProgressBoxViewModel == null) {
                dialogProgressBoxViewModel =
                    IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
            }

            dialogProgressBoxViewModel.MessageStringBuilder.AppendLine();
            // With zero or one storey nothing is carried between storeys, so the full model is
            // optimised once with an empty fake support container, as OptimizeFullModelMode does.
            if (storeys.Count < 2) {
                optimizationEngine.OptimizeLoadCombinations(elements, new FakeSupportsContainer(), elements);
                return;
            }

            var calculatedTrusses = new List<PlasticTruss>();
            var anchorageDictionary = new AnchorageDictionary(elements.GetAnchorages());
            foreach (var storey in storeys) {
                plasticShells = plasticElementsBuilder.GetShells(solver, storey, elements);
                // calculatedTrusses is the same list on every pass and later decides which
                // anchorages may take point loads from earlier storeys.
                plasticTrusses = plasticElementsBuilder.GetTrusses(solver, plasticShells, elements, anchorageDictionary,
                                                            calculatedTrusses);

                // A storey with neither shells nor trusses is skipped entirely, including the
                // engine call.
                if (plasticShells.Count + plasticTrusses.Count == 0) {
                    continue;
                }

                // Keyed by element Guid and applied through SetLimits near the end of the pass.
                var edgeConnectionIndexes = plasticElementsBuilder.GetFakeEdgeConnections(plasticShells,
                    storey, elements);
                plasticLineSupports = plasticSupportBuilder.GetLineSupports(solver, plasticShells);
                // Fake point supports are built only from the anchorages of this storey's trusses.
                var fakePointSupports =
                    plasticElementsBuilder.GetFakePointSupports(
                        anchorageDictionary.GetAnchorages(plasticTrusses.Select(x => x.Truss.Element.Guid)).ToList(),
                        plasticShells,
                        storey, elements);
                plasticPointSupports =
                    plasticSupportBuilder.GetPointSupports(solver, plasticTrusses, fakePointSupports);

                // Each shell receives both the loads stored in elementForces and the loads the
                // shared fakeSupports container holds for its Guid.
                foreach (var shell in plasticShells) {
                    shell.AddLoadsFromLineSupports(elementForces.GetLoad(shell.GetElementGuid()));
                    shell.AddLoadsFromLineSupports(fakeSupports.GetLoad(shell.GetElementGuid()));
                }

                // Computed before the append below, so it only considers this storey's own shells.
                var connectedShellsBelow = GetConnectedShellsBelow(elements, storey.Guid).ToList();

                // Connected shells from lower storeys are trimmed by
                // RemoveEdgesNotConnectedToStorey and appended, so from here on plasticShells
                // holds more than this storey's shells.
                foreach (var shell in plasticElementsBuilder.GetShells(solver, connectedShellsBelow, 
                                                                       plasticShells.Count+1)) {
                    shell.RemoveEdgesNotConnectedToStorey(storey);
                    plasticShells.Add(shell);
                }

                // Runs after the append, so its shell lookup can also match the lower-storey
                // shells just added.
                var plasticPointConnections =
                    GetPlasticPointConnectionsFromFakeSupports(anchorageDictionary, calculatedTrusses, fakeSupports);
                var plasticElements = new PlasticElements(solver, anchorageDictionary, plasticShells, plasticTrusses,
                                                          plasticLineSupports,
                                                          plasticPointSupports, plasticPointConnections);

                // Only shells flagged OnlyUseEdgesConnectedToStorey that also have an entry in
                // edgeConnectionIndexes get limits; the others stay as built.
                foreach (var plasticShellElement in plasticElements.GetShellElements()
                                                                   .Where(x => x.OnlyUseEdgesConnectedToStorey)) {
                    if (edgeConnectionIndexes
                        .ContainsKey(plasticShellElement.GetElementGuid())) {
                        plasticShellElement.SetLimits(edgeConnectionIndexes[plasticShellElement.GetElementGuid()]);
                    }
                }

                dialogProgressBoxViewModel.MessageStringBuilder.AppendLine().AppendLine("Calculating " + storey.Name);
                optimizationEngine.OptimizeLoadCombinations(plasticElements, fakeSupports, elements);
            }
        }

        /// <summary>
        /// Looks up each current shell in the full model and collects the Guids of the shells
        /// connected to it. It keeps those whose element sits on a storey returned by
        /// GetStoreysBelow. The HashSet keeps a shell connected to two current shells from
        /// appearing twice. First throws if a current shell is missing from the full model.
        /// </summary>
        private IEnumerable<Guid> GetConnectedShellsBelow(PlasticElements plasticElements, Guid guidStorey) {
            var connectedShellGuids = new HashSet<Guid>();
            foreach (var supportOrElement in plasticShells) {
                foreach (var shellConnectedGuid in
                    plasticElements.GetShellElements().First(x => x.GetElementGuid() == supportOrElement
                                                                      .GetElementGuid()).ConnectedShellGuids()) {
                    connectedShellGuids.Add(shellConnectedGuid);
                }
            }

            var referencedStorey = unitOfWork.StoreyRepository.GetStoreysBelow(guidStorey)
                                             .ToDictionary(x => x.Guid, x => x);
            var guidsForElementsOnStoreysBelow = new List<Guid>();
            foreach (var element in unitOfWork.ElementRepository.Get(connectedShellGuids)) {
                if (referencedStorey.ContainsKey(element.Storey)) {
                    guidsForElementsOnStoreysBelow.Add(element.Guid);
                }
            }

            return guidsForElementsOnStoreysBelow;
        }

        /// <summary>
        /// Turns point loads carried from earlier storeys into pairs of point connections. Only
        /// loads assigned to trusses that are in calculatedTrusses and anchored to a current shell
        /// are used. Each load yields one connection carrying its resultant force for its load
        /// case, which is returned. It also yields one force-free connection at the same placement
        /// and direction, added directly to the shell at the truss's start or end.
        /// </summary>
        private List<Connections.IPlasticPointConnection> GetPlasticPointConnectionsFromFakeSupports(
            AnchorageDictionary anchorageDictionary, List<PlasticTruss> calculatedTrusses,
            FakeSupportsContainer fakeSupports) {
            var plasticShellGuids = plasticShells.Select(x => x.GetShell().Element.Guid).ToList();
            var anchoragesAboveStorey =
                anchorageDictionary.GetConnectedToShells(plasticShellGuids)
                                   .Where(x => calculatedTrusses.Select(t => t.Truss.Element.Guid)
                                                                .Contains(x.Truss.Element.Guid))
                                   .Select(x => x.Truss.Element.Guid).ToList();

            var listOfPlasticPointConnections = new List<Connections.IPlasticPointConnection>();
            foreach (var pointLoad in fakeSupports.PointLoadsFromPreviousStorey.Where(x =>
                                                                                          anchoragesAboveStorey
                                                                                              .Contains(x.AssignedToElementGuid))) {
                var supportConnection =
                    new Connections.PlasticPointConnection(pointLoad.Placement, pointLoad.Direction.ConvertToUnitVector(),
                                            new Point3D(), new Point3D()) {
                        Force = new LoadCombinationForce3D(unitOfWork)
                    };
                supportConnection.Force.AddSupportForce(new LoadCombinationSupportForce3D(
                                                                                           new Forces3D(pointLoad
                                                                                                            .GetResultantVector(),
                                                                                                        new Point3D()),
                                                                                           pointLoad.LoadCaseGuid));
                listOfPlasticPointConnections.Add(supportConnection);

                var connectionOnShell = new Connections.PlasticPointConnection(pointLoad.Placement,
                                                                     pointLoad
                                                                        .Direction.ConvertToUnitVector(),
                                                                     new Point3D(), new Point3D());
                var truss                 = anchorageDictionary.TrussGuids[pointLoad.AssignedToElementGuid];
                // First throws if neither end of the truss connects to a shell in plasticShells.
                var plasticShellToConnect = plasticShells.First(x => truss.StartConnectedElementGuid
                                                                         .Equals(x.GetShell().Element.Guid) ||
                                                                     truss.EndConnectedElementGuid.Equals(x
                                                                                                             .GetShell()
                                                                                                             .Element
                                                                                                             .Guid));
                plasticShellToConnect.AddPlasticPointConnection(connectionOnShell);
            }

            return listOfPlasticPointConnections;
        }

    }

}
