/*
 * Reports axial truss forces per load combination, read as the X component of the first line
 * result at line index 0. Positive values are treated as tension and negative ones as compression,
 * and both maxima are given as non-negative magnitudes. Without a combination, the maxima scan
 * every combination that GetAllCalculatedToPrint returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.UnitOfWork;
using Domain.Services.Bar.Truss;
using Domain.Services.LoadCombinations;

namespace PrefabPrint.Services.Bars.Truss
{
    public class TrussForce : ITrussForce
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;

        public TrussForce(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
        }

        public double GetForce(Guid trussGuid, Guid loadCombinationGuid)
        {
            return GetRebarAnchorageForce(trussGuid, loadCombinationGuid);
        }
        
        public double GetAbsoluteMaximum(Guid trussGuid)
        {
            // Both terms are zero or positive; e.g. forces {-5, 3} give tension 3, compression 5,
            // result 5.
            return Math.Max(GetAbsoluteMaximumTensionForce(trussGuid), GetAbsoluteMaximumCompressionForce(trussGuid));
        }

        public double GetAbsoluteMaximum(Guid trussGuid, Guid loadCombinationGuid)
        {
            return Math.Max(GetAbsoluteMaximumTensionForce(trussGuid, loadCombinationGuid), GetAbsoluteMaximumCompressionForce(trussGuid, loadCombinationGuid));
        }

        public double GetAbsoluteMaximumCompressionForce(Guid trussGuid)
        {
            // The most negative force is the largest compression; if every force is positive, 0 is
            // returned. Min throws on an empty sequence.
            var max = ForcesInLoadCombinations(trussGuid).Min();
            return 0 < max ? 0 : Math.Abs(max);
        }

        public double GetAbsoluteMaximumCompressionForce(Guid trussGuid, Guid loadCombinationGuid)
        {
            var force = GetRebarAnchorageForce(trussGuid, loadCombinationGuid);
            return 0 < force ? 0 : Math.Abs(force);

        }

        public double GetAbsoluteMaximumTensionForce(Guid trussGuid)
        {
            // The largest force is the peak tension, clamped to 0 when all forces are negative;
            // Max throws on an empty sequence.
            var max = ForcesInLoadCombinations(trussGuid).Max();
            return max < 0 ? 0 : max;
        }

        public double GetAbsoluteMaximumTensionForce(Guid trussGuid, Guid loadCombinationGuid)
        {
            var force = GetRebarAnchorageForce(trussGuid, loadCombinationGuid);
            return force < 0 ? 0 : force;
        }

        private IEnumerable<double> ForcesInLoadCombinations(Guid trussGuid)
        {
            // The list is built once, so the repository is queried once per combination.
            return loadCombinationService.GetAllCalculatedToPrint().Select(x => x.Guid).Select(loadCombination => GetRebarAnchorageForce(trussGuid, loadCombination)).ToList();
        }

        private double GetRebarAnchorageForce(Guid trussGuid, Guid loadCombinationGuid)
        {
            var trussResult = this.unitOfWork.BarResultRepository.GetAllResultWithinLoadCombinationElementAndLineIndex(loadCombinationGuid, trussGuid, 0);
            // A missing result or an empty line-result list gives 0.
            return trussResult?.LineResults?.FirstOrDefault()?.Force.X ?? default;
        }
    }
}
