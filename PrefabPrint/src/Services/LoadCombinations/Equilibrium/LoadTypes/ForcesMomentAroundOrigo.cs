/*
 * Sums the applied loads and support reactions of each calculated load combination as forces and
 * moments about the global origin, to check static equilibrium. Point and line load cases are
 * scaled by their coefficient in the combination. FEM shell self-weight is computed once and
 * scaled by the summed coefficient of the combination's self-weight load cases. Reactions come
 * from stored point-support results and from dimension results joined to line supports.
 * GetEquilibriumForces returns that net sum per combination, and IsLoadCombinationsInEquilibrium
 * reduces the same sum to a pass/fail flag by comparing it with the reactions alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.LoadCase;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using Common.ExtensionMethods;
using Domain.Models.Dimension.Support;
using Domain.Models.Dimension;
using PrefabPrint.Services.Loads.LoadCombination;
using PrefabPrint.Services.Supports.Objects;

namespace PrefabPrint.Services.LoadCombinations.Equilibrium.LoadTypes
{
    /// <summary>
    /// Holds only injected services and no per-call state, so each public entry point recomputes
    /// everything from the repositories.
    /// </summary>
    public class ForcesMomentAroundOrigo
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly LineLoadCaseService lineLoadCaseService;
        private readonly PointLoadCaseService pointLoadCaseService;

        public ForcesMomentAroundOrigo(
            IUnitOfWork unitOfWork,
            ILoadCombinationService loadCombinationService,
            IElementJoinedMarkService elementJoinedMarkService,
            LineLoadCaseService lineLoadCaseService,
            PointLoadCaseService pointLoadCaseService)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.lineLoadCaseService = lineLoadCaseService;
            this.pointLoadCaseService = pointLoadCaseService;
        }
        
        public Dictionary<Guid, Forces3D> GetEquilibriumForces()
        {
            var equilibriumResults = new Dictionary<Guid, Forces3D>();

            // Shell weights do not depend on the combination, so they are summed once before the
            // loop.
            Forces3D shellForces = GetCharacteristicShellForces();

            foreach (var loadCombinationGuid in loadCombinationService.GetAllCalculated().Select(x => x.Guid))
            {
                Forces3D allForces = new Forces3D();

                // Collects the coefficients of all load cases flagged SelfWeight. For example,
                // self-weight cases at 1.2 and 0.15 give 1.35, which then scales the shell weight
                // once. If no case is flagged, the shell weight contributes zero.
                double selfWeightCoefficient = 0;
                foreach (var loadCombinationLoadCase in unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid))
                {
                   
                    // Each case's characteristic point and line forces are multiplied by that
                    // case's coefficient in the combination.
                    allForces.Add(GetCharacteristicForcesInLoadCase(loadCombinationLoadCase.LoadCase).Scale(loadCombinationLoadCase.Coefficient));

                    if (unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase).SelfWeight)
                    {
                        selfWeightCoefficient += loadCombinationLoadCase.Coefficient;
                    }
                }
                
                // A copy is scaled, which leaves shellForces at its characteristic values for the
                // next combination.
                allForces.Add(shellForces.DeepCopy().Scale(selfWeightCoefficient));
                // Reactions are added with the same sign as the loads, so the stored value is the
                // net of loads plus reactions.
                allForces.Add(GetSupportForces(loadCombinationGuid));
                equilibriumResults.Add(loadCombinationGuid, allForces);
            }

            return equilibriumResults;
        }
        
        public Dictionary<Guid, bool> IsLoadCombinationsInEquilibrium()
        {
            var equilibriumResults = new Dictionary<Guid, bool>();

            Forces3D shellForces = GetCharacteristicShellForces();

            foreach (var loadCombinationGuid in loadCombinationService.GetAllCalculated().Select(x => x.Guid))
            {
                Forces3D allForces = new Forces3D();

                double selfWeightCoefficient = 0;
                foreach (var loadCombinationLoadCase in unitOfWork.LoadCombinationLoadCaseRepository
                    .GetAllLoadCasesInLoadCombination(loadCombinationGuid))
                {
                   
                    allForces.Add(GetCharacteristicForcesInLoadCase(loadCombinationLoadCase.LoadCase).Scale(loadCombinationLoadCase.Coefficient));

                    if (unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase).SelfWeight)
                    {
                        selfWeightCoefficient += loadCombinationLoadCase.Coefficient;
                    }
                }

                allForces.Add(shellForces.DeepCopy().Scale(selfWeightCoefficient));
                
                Forces3D supportForces = GetSupportForces(loadCombinationGuid);
                
                allForces.Add(supportForces);

                // allForces already contains supportForces, so each is zeroed separately. A moment
                // component is dropped from both only when its magnitude is below 1 in the net sum
                // and in the reactions. For example, net Mx 0.3 with support Mx 0.8 sets both to
                // 0, while net 0.3 with support 5 keeps both.
                if (Math.Max(Math.Abs(allForces.Moment.X), Math.Abs(supportForces.Moment.X)) < 1)
                {
                    // Subtracting a point with only X set clears the X component and keeps Y and
                    // Z.
                    supportForces.Moment.Subtract(new Common.Geometry.Point3D(supportForces.Moment.X, 0 , 0));
                    allForces.Moment.Subtract(new Common.Geometry.Point3D(allForces.Moment.X, 0 , 0));
                }
                
                if (Math.Max(Math.Abs(allForces.Moment.Y), Math.Abs(supportForces.Moment.Y)) < 1)
                {
                    supportForces.Moment.Subtract(new Common.Geometry.Point3D(0, supportForces.Moment.Y, 0));
                    allForces.Moment.Subtract(new Common.Geometry.Point3D(0, allForces.Moment.Y, 0));
                }

                if (Math.Max(Math.Abs(allForces.Moment.Z), Math.Abs(supportForces.Moment.Z)) < 1)
                {
                    supportForces.Moment.Subtract(new Common.Geometry.Point3D(0, 0, supportForces.Moment.Z));
                    allForces.Moment.Subtract(new Common.Geometry.Point3D(0, 0, allForces.Moment.Z));
                }
                
                // Only the moments are trimmed; the force components go into the comparison
                // unchanged. The combination passes when the relative difference is below 0.001.
                var percentDifferenceResult = supportForces.PercentDifference(allForces);
                // Dictionary.Add throws if the calculated combinations contain the same Guid
                // twice.
                equilibriumResults.Add(loadCombinationGuid, (percentDifferenceResult < 0.001));
            }
            return equilibriumResults;
        }

        /// <summary>
        /// Unscaled forces of one load case, point loads plus line loads; callers apply the
        /// combination coefficient.
        /// </summary>
        public Forces3D GetCharacteristicForcesInLoadCase(Guid loadCaseGuid)
        {
            return pointLoadCaseService.GetLoadCaseForces(loadCaseGuid).Add(
                lineLoadCaseService.GetLoadCaseForces(loadCaseGuid));
        }
        
        public Forces3D GetCharacteristicShellForces()
        {
            var shellForces = new Forces3D();
            var femShellElements = elementJoinedMarkService.GetFEMShellElements();

            foreach (var element in femShellElements)
            {
                // Weight acts along negative Z. The lever arm is the mark's centre of gravity
                // placed in 3D, and the moment is lever arm × weight. For example, a centre at
                // (2,0,0) with weight 10 gives force (0,0,-10) and moment (0,20,0).
                var weight = new Common.Geometry.Point3D(0,0,-element.GetWeight());
                var leverArm2 = element.Element.Get3DLocation(element.Mark.Geometry.CenterOfGravity());
                var moment = leverArm2.CrossProduct(weight);
                shellForces.Add(new Forces3D(weight, moment));
            }

            return shellForces;
        }

        /// <summary>
        /// Total reactions are the point-support part plus the line-support part.
        /// </summary>
        public Forces3D GetSupportForces(Guid loadCombinationGuid)
        {
            return GetPointSupports(loadCombinationGuid).Add(GetLineSupports(loadCombinationGuid));
        }

        public Forces3D GetPointSupports(Guid loadCombinationGuid)
        {
            var pointSupportForces = new Forces3D();
            foreach (var loadCombinationResult in unitOfWork.PointSupportResultRepository
                .GetAllInLoadCombination(loadCombinationGuid))
            {
                var position = unitOfWork.PointSupportRepository.Get(loadCombinationResult.SupportGuid).Position;
                // The moment about the origin is position × force, taken on a copy of the stored
                // position.
                var moment = position.DeepCopy().CrossProduct(loadCombinationResult.Force);
                pointSupportForces.Add(new Forces3D(loadCombinationResult.Force, moment));
            }

            return pointSupportForces;
        }

        public Forces3D GetLineSupports(Guid loadCombinationGuid)
        {
            // Inner join on line support Guid and result ElementGuid. A support with no result in
            // this combination contributes nothing, and a support with several results appears
            // once per result.
            IEnumerable<LineSupportWithLoadCombinationResult> joinedResultsLineSupport = unitOfWork
                .LineSupportRepository.GetAll()
                .Join(unitOfWork.DimensionResultRepository.GetResultsInLoadCombination(loadCombinationGuid),
                    lineSupport => lineSupport.Guid,
                    dimensionResult => dimensionResult.ElementGuid,
                    (lineSupport, dimensionResult) => new LineSupportWithLoadCombinationResult(lineSupport, dimensionResult)
                    );

            var lineSupportForces = new Forces3D();

            foreach (LineSupportWithLoadCombinationResult lineSupport in joinedResultsLineSupport)
            {
                // Each joined pair supplies its own force and moment about the origin, which are
                // summed here.
                lineSupportForces.Add(lineSupport.GetForcesAroundOrigo());
            }

            return lineSupportForces;
        }
    }
}
