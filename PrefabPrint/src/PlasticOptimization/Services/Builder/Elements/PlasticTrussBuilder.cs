/*
 * Builds the plastic-optimization truss elements for an OR-Tools linear solver. The public entry
 * point takes rebar trusses from the element service, derives their anchorages and records every
 * truss that got none. Each anchored truss then gets axial plastic limits per load combination
 * type from the anchorage design values, plus a weight-based force and its line segment. Point
 * loads at its two end points become start and end force sets, with half the self weight added per
 * self-weight load case when the truss is not anchored. Unconnected trusses are logged and shown
 * in one warning dialog, after which the list is cleared.
 */
using DataStructureDimension.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using Domain.Services.Bar;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Material;
using Domain.UnitOfWork;
using Fluent;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Elements;
using PrefabPrint.PlasticOptimization.Utilization.Forces;
using PrefabPrint.PlasticOptimization.Utilization.Truss;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Domain.Language;
using Domain.Language.PlasticOptimizationModeling;
using Common.ViewModels.Dialogs.MessageBox;
using Common.Geometry;
using PrefabPrint.Services.Bars.Anchorage;
using Common.ExtensionMethods;

namespace PrefabPrint.PlasticOptimization.Services.Builder.Elements
{
    public class PlasticTrussBuilder
    {
        readonly Domain.Language.PlasticOptimizationModeling.PlasticOptimizationModelingLanguage plasticOptimizationModelingLanguage = new Domain.Language.PlasticOptimizationModeling.PlasticOptimizationModelingLanguage();
        readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

        readonly IUnitOfWork unitOfWork;
        readonly IElementJoinedMarkService elementJoinedMarkService;
        readonly IBarSectionService barSectionService;
        readonly IMaterialService materialService;
        readonly IAnchorageDesignValues anchorageDesignValues;

        /// <summary>
        /// Overwritten for each anchorage in the build loop and read only inside it, so it holds
        /// the segment of the last truss built.
        /// </summary>
        LineSegment3D lineSegment;
        IElementDefinition<IBarMark> currentTruss;

        /// <summary>
        /// Collects truss names for the "not connected" warning and is reset once the build has
        /// reported them, so messages never carry over between calls.
        /// </summary>
        List<string> errors = new List<string>();

        public PlasticTrussBuilder(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService,
            IBarSectionService barSectionService, IMaterialService materialService, IAnchorageDesignValues anchorageDesignValues)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.barSectionService = barSectionService;
            this.materialService = materialService;
            this.anchorageDesignValues = anchorageDesignValues;
        }

        /// <summary>
        /// Populates the unconnected-truss list before delegating, so only this overload can
        /// produce the warning.
        /// </summary>
        public List<PlasticTruss> GetTrusses(Solver solver)
        {
            var rebarTrusses = elementJoinedMarkService.GetRebarTrussElements().ToList();
            // Anchorages are looked up by the element Guids of the rebar trusses; the result
            // drives both the build and the set of trusses counted as connected.
            var anchorages = new AnchorageDictionary(rebarTrusses).GetAnchorages(rebarTrusses.Select(x => x.Truss.Element.Guid)).ToList();
            // A truss with neither end in a shell gets no anchorage and is left out of the build,
            // which names it in the "not connected" warning.
            errors = elementJoinedMarkService.GetTrussElements().Where(x => anchorages.All(y => y.Truss.Element.Guid != x.Element.Guid)).Select(x => x.Element.Name).ToList();
            return GetTrusses(solver, anchorages);
        }

        /// <summary>
        /// Numbers trusses from 1 in anchorage order. ToDictionary throws ArgumentException if two
        /// anchorages share a truss Guid, so each truss may appear at most once.
        /// </summary>
        public List<PlasticTruss> GetTrusses(Solver solver, IList<IAnchorage> anchorages)
        {
            var plasticTrusses = new List<PlasticTruss>();
            var id = 1;
            var anchoragesDictionary = anchorages.ToDictionary(x => x.Truss.Element.Guid, x => x);
            foreach (var anchorage in anchorages)
            {
                var trussTypeCollection = new TrussPlasticLimitTypeCollection();
                var truss = anchorage.Truss;
                // The anchorage supplies the segment, so the truss geometry follows the anchorage
                // rather than the raw element.
                lineSegment = anchorage.GetLineSegment3D();
                var trussArea = barSectionService.GetMinimumSectionArea(truss.Mark);
                var density = materialService.GetDensity(truss.GetMaterial());
                // Area times density times gravity, e.g. area 0.0001 and density 7850 give 0.0001
                // * 7850 * 9.81 ≈ 7.70; the minimum section area of the mark is used.
                var force = trussArea * density * 9.81;

                // One limit set is added per entry in TensionLimit, so a combination type that
                // appears only in CompressionLimit gets no entry.
                foreach (var plasticLimit in truss.Mark.TensionLimit)
                {
                    var loadCombinationType = plasticLimit.LoadCombinationType;

                    // For an anchored truss both limits come from the anchorage design values for
                    // this combination type instead of the mark's own limits.
                    var compressionPlasticLimit = anchoragesDictionary.ContainsKey(truss.Element.Guid) ? anchorageDesignValues.GetDesignCompressionForce(anchorage, loadCombinationType) : truss.Mark.CompressionLimit.First(x => x.LoadCombinationType == loadCombinationType).PlasticLimit;
                    var tensionPlasticLimit = anchoragesDictionary.ContainsKey(truss.Element.Guid) ? anchorageDesignValues.GetDesignTensionForce(anchorage, loadCombinationType) : truss.Mark.TensionLimit.First(x => x.LoadCombinationType == loadCombinationType).PlasticLimit;

                    // Only axial movement along local X is bounded; every other direction and
                    // rotation gets a zero limit pair.
                    IPlasticLimits plasticLimits = new PlasticLimits
                    {
                        MovingLocalX = new PlasticLimit(compressionPlasticLimit, tensionPlasticLimit),
                        MovingLocalY = new PlasticLimit(0, 0),
                        MovingLocalZ = new PlasticLimit(0, 0),
                        RotationLocalX = new PlasticLimit(0, 0),
                        RotationLocalY = new PlasticLimit(0, 0),
                        RotationLocalZ = new PlasticLimit(0, 0)
                    };
                    trussTypeCollection.AddCollection(plasticLimits, loadCombinationType);
                }   

                var plasticTruss = new PlasticTruss(solver, truss, id, trussTypeCollection, force, lineSegment);

                AssignLoadsToTruss(truss, plasticTruss, anchoragesDictionary);

                plasticTrusses.Add(plasticTruss);
                id++;
            }

            // The warning lists names after a colon, each preceded by ", ", e.g. two trusses A and
            // B give "<title text>:, A, B".
            if (0 < errors.Count)
            {
                StringBuilder stringBuilder = new StringBuilder(plasticOptimizationModelingLanguage.TrussNotConnectedToShell + ":");

                foreach (var error in errors)
                {
                    stringBuilder.Append(", " + error);
                }

                IoC.Logger.Warn(stringBuilder.ToString());

                MessageBoxDialogViewModel viewModel = new MessageBoxDialogViewModel
                {
                    Title = plasticOptimizationModelingLanguage.TrussNotConnectedTitle,
                    CancelText = defaultLanguage.Ok.UppercaseFirst()
                };
                viewModel.MessageStringBuilder.Append(stringBuilder);

                // Shown through the thread-safe UI call, so the build may run off the UI thread.
                IoC.UI.ShowMessageThreadSafe(viewModel);
            }
            // Cleared on every call, including when the list was already empty, so a later direct
            // call to this overload reports nothing stale.
            errors = new List<string>();
            return plasticTrusses;
        }


        /// <summary>
        /// Only loads placed exactly on one of the truss's two segment end points are used; loads
        /// elsewhere on the truss are not assigned.
        /// </summary>
        private void AssignLoadsToTruss(IElementDefinition<IBarMark> truss, PlasticTruss plasticTruss, Dictionary<Guid,IAnchorage> anchorages)
        {
            var pointLoads = unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(truss.Element.Guid).ToList();

            var loadsAtStart = from load in pointLoads where load.Placement.Equals(plasticTruss.Get3DLineSegment().Point1) select load;
            var loadsAtEnd = from load in pointLoads where load.Placement.Equals(plasticTruss.Get3DLineSegment().Point2) select load;

            LoadCombinationForce3D forcesPoint1 = GetLoadCombinationForce(truss, loadsAtStart, anchorages);
            plasticTruss.ForcesAtStartPoint = forcesPoint1;

            LoadCombinationForce3D forcesPoint2 = GetLoadCombinationForce(truss, loadsAtEnd, anchorages);
            plasticTruss.ForcesAtEndPoint = forcesPoint2;
        }

        /// <summary>
        /// Groups one end's point loads into per-load-case forces, then makes sure every
        /// self-weight load case has an entry for a truss that is not anchored.
        /// </summary>
        private LoadCombinationForce3D GetLoadCombinationForce(IElementDefinition<IBarMark> truss, IEnumerable<IPointLoad> loads, Dictionary<Guid, IAnchorage> anchorages)
        {
            // Trusses in the anchorage dictionary get no self-weight term at all here.
            bool isAnchorage = anchorages.ContainsKey(truss.Element.Guid);
            LoadCombinationForce3D loadCombinationForce = new LoadCombinationForce3D(unitOfWork);
            foreach (var pointLoad in loads)
            {
                Forces3D forces;
                if (pointLoad.LoadType == Domain.DataTransferObject.Enums.LoadType.Force)
                {
                    // A force-type load contributes its resultant as a force with zero moment; any
                    // other load type contributes its resultant as a moment with zero force.
                    forces = new Forces3D(pointLoad.GetResultantVector(), new Point3D(0,0,0));

                    if (!isAnchorage && unitOfWork.LoadCaseRepository.Get(pointLoad.LoadCaseGuid).SelfWeight)
                    {
                        // Half the truss weight goes to each end, pointing down: weight 100 gives
                        // 0, 0, -100 / 2 * 9.81 = -490.5.
                        forces.Add(new Forces3D(new Point3D(0, 0, -truss.GetWeight()/2 * 9.81), new Point3D(0,0,0)));
                    }
                }
                else
                {
                    forces = new Forces3D(new Point3D(0, 0, 0), pointLoad.GetResultantVector());
                }

                LoadCaseForce3D loadCaseForce = new LoadCaseForce3D(forces, pointLoad.LoadCaseGuid);

                loadCombinationForce.AddForce(loadCaseForce);
            }

            // Covers self-weight load cases with no point load at this end, so each end still
            // carries its half weight. Cases already present were given the weight in the first
            // loop.
            foreach (var loadCase in unitOfWork.LoadCaseRepository.GetAll())
            {
                if (!isAnchorage && loadCase.SelfWeight && !loadCombinationForce.Forces.Any(x => x.GetLoadCaseGuid().Equals(loadCase.Guid)))
                {
                    var loadCaseForce = new LoadCaseForce3D(new Forces3D(new Point3D(0, 0, -truss.GetWeight() / 2 * 9.81), new Point3D(0, 0, 0)), loadCase.Guid);
                    loadCombinationForce.Forces.Add(loadCaseForce);
                }
            }

            return loadCombinationForce;
        }

    }
}
