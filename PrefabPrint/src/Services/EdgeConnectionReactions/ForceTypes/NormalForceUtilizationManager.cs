/*
 * Computes utilization ratios for the normal force (ForceY) on edge connections by dividing the
 * extreme ForceY load of each stored dimension result by the connection's design value. Public
 * queries fetch dimension results from the unit of work's repository by element, load combination
 * or line. They then reduce those results either to a highest ratio or to the element or load
 * combination that produced it. A constructor flag picks tension or compression, which fixes both
 * the extremum taken and the design value used. CompressionUtilization is a subclass that selects
 * compression.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Enum;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Services.EdgeConnectionReactions.ForceTypes
{
    public class NormalForceUtilizationManager : IEdgeConnectionCapacityUtilizationManager
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager;
        private readonly IForceEdgeConnectionManager forceEdgeConnectionManager;
        private readonly bool isTension;
        private readonly ExtremumType extremumType;
        /// <summary>
        /// Protected, so the tension/compression choice is made only by a subclass. Tension takes
        /// the maximum ForceY and compression the minimum.
        /// </summary>
        protected NormalForceUtilizationManager(bool isTension,
            IUnitOfWork unitOfWork,
            IDesignEdgeConnectionManager designEdgeConnectionManager,
            IForceEdgeConnectionManager forceEdgeConnectionManager)
        {
            this.isTension = isTension;
            extremumType = isTension ? ExtremumType.Maximum : ExtremumType.Minimum;
            this.unitOfWork = unitOfWork;
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.forceEdgeConnectionManager = forceEdgeConnectionManager;
        }
        public Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids)
        {
            return ElementMaximumDimensionResultUtilization(unitOfWork.DimensionResultRepository.GetMultipleElementsDimensionResult(elementGuids));
        }
        public Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids)
        {
            return ElementMaximumDimensionResultUtilization(unitOfWork.DimensionResultRepository.GetMultipleElementsDimensionResult(elementGuids, loadCombinationGuids));
        }
        public Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid)
        {
            return ElementMaximumDimensionResultUtilization(unitOfWork.DimensionResultRepository.GetMultipleElementsDimensionResult(elementGuids, loadCombinationGuid));
        }
        public Guid GetMaximumUtilizationLoadCombination(Guid elementGuid)
        {
            // Materialized once because it is filtered again for every load combination in the
            // loop below.
            var dimensionResults = unitOfWork.DimensionResultRepository.GetDimensionResults(elementGuid).ToList();
            double maximumUtilization = 0.0;
            Guid maximumUtilizationLoadCombinationGuid = Guid.Empty;
            // Only ratios strictly above the previous best replace it, so on ties the first
            // combination returned by GetAll wins. If no ratio exceeds 0.0, Guid.Empty is
            // returned.
            foreach (var loadCombination in unitOfWork.LoadCombinationRepository.GetAll())
            {
                double utilization = MaximumDimensionResultUtilization(dimensionResults.Where(x => x.LoadCombinationGuid == loadCombination.Guid));
                if (maximumUtilization < utilization)
                {
                    maximumUtilization = utilization;
                    maximumUtilizationLoadCombinationGuid = loadCombination.Guid;
                }
            }
            return maximumUtilizationLoadCombinationGuid;
        }
        public double GetMaximumUtilization(IEnumerable<Guid> elementGuids)
        {
            return MaximumDimensionResultUtilization(unitOfWork.DimensionResultRepository.GetMultipleElementsDimensionResult(elementGuids));
        }
        public double GetMaximumUtilization(Guid elementGuid)
        {
            return MaximumDimensionResultUtilization(unitOfWork.DimensionResultRepository.GetDimensionResults(elementGuid));
        }
        public double GetMaximumUtilization(Guid elementGuid, Guid loadCombinationGuid)
        {
            return MaximumDimensionResultUtilization(unitOfWork.DimensionResultRepository.GetDimensionResults(loadCombinationGuid, elementGuid));
        }
        public double GetMaximumUtilization(Guid elementGuid, Guid loadCombinationGuid, int lineIndex)
        {
            // A single result is fetched here, so this calls the per-result overload rather than
            // the enumerable one.
            return MaximumDimensionResultUtilization(unitOfWork.DimensionResultRepository.GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex));
        }
        /// <summary>
        /// Returns the ElementGuid of the result with the highest ratio. Because the running
        /// maximum starts at 0.0, results with ratio 0 or below never count, and Guid.Empty comes
        /// back for empty input or when every ratio is 0 or lower.
        /// </summary>
        protected Guid ElementMaximumDimensionResultUtilization(IEnumerable<IDimensionResult> dimensionResults)
        {
            Guid elementGuid = Guid.Empty;
            double maximumUtilization = 0.0;

            foreach (var dimensionResult in dimensionResults)
            {
                double utilization = MaximumDimensionResultUtilization(dimensionResult);
                if (maximumUtilization < utilization)
                {
                    maximumUtilization = Math.Max(maximumUtilization, utilization);
                    elementGuid = dimensionResult.ElementGuid;
                }
            }

            return elementGuid;
        }
        /// <summary>
        /// Same strict greater-than scan starting at 0.0, so empty input gives 0.0 and negative
        /// ratios are never reported.
        /// </summary>
        protected double MaximumDimensionResultUtilization(IEnumerable<IDimensionResult> dimensionResults)
        {
            double maximumUtilization = 0.0;
            foreach (var dimensionResult in dimensionResults)
            {
                double dimensionResultUtilization = MaximumDimensionResultUtilization(dimensionResult);
                if (maximumUtilization < dimensionResultUtilization)
                {
                    maximumUtilization = Math.Max(maximumUtilization, dimensionResultUtilization);
                }
            }

            return maximumUtilization;
        }
        protected double MaximumDimensionResultUtilization(IDimensionResult dimensionResult)
        {
            double extremumLoad = forceEdgeConnectionManager.GetDimensionLoadExtremum(ForceType.ForceY, extremumType, dimensionResult);
            double designValue = DesignValue(dimensionResult.ElementGuid, dimensionResult.LineIndex, dimensionResult.LoadCombinationGuid);

            // Loads with a magnitude below 1e-3 count as no load, so the result is 0 whatever the
            // design value is.
            if (Math.Abs(extremumLoad) < Math.Pow(10, -3)) { return 0.0; }
            // When the design value is both below the load and below 1e-3, the fixed 1e6 ratio is
            // returned instead of the quotient.
            if (designValue < extremumLoad && designValue < Math.Pow(10, -3)) { return Math.Pow(10, 6); }
            return extremumLoad / designValue;
        }
        /// <summary>
        /// The compression capacity depends on the load combination. The tension capacity is looked
        /// up by element and line only.
        /// </summary>
        private double DesignValue(Guid elementGuid, int lineIndex, Guid loadCombinationGuid)
        {
            if (!isTension)
            {
                return designEdgeConnectionManager.Compression(elementGuid, lineIndex, loadCombinationGuid);
            }
            else
            {
                return designEdgeConnectionManager.TensionY(elementGuid, lineIndex);
            }
        }
    }
    /// <summary>
    /// Fixes isTension to false, so it uses minimum ForceY and the compression design value.
    /// </summary>
    public class CompressionUtilization : NormalForceUtilizationManager
    {
        public CompressionUtilization(IUnitOfWork unitOfWork, IDesignEdgeConnectionManager designEdgeConnectionManager, IForceEdgeConnectionManager forceEdgeConnectionManager) : base(false, unitOfWork, designEdgeConnectionManager, forceEdgeConnectionManager) { }
    }
}
