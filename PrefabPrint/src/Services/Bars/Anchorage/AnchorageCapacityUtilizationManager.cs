/*
 * Turns truss bar forces into anchorage utilization ratios and searches them for worst cases.
 * Compression and Tension each divide the truss force for one load combination by the anchorage's
 * design force for that combination. The other methods take maxima of these ratios over load
 * combinations, over anchorages, or both. Combinations come from the load combination service's
 * calculated list, except in GetMaximumUtilizationLoadCombination, which reads all of them from
 * the unit of work repository. A zero ratio stands for nothing found, as do null and Guid.Empty
 * for an anchorage or a combination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Bar.Truss;
using Domain.Services.LoadCombinations;
using Domain.Settings;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.Bars.Anchorage
{
    public class AnchorageCapacityUtilizationManager : IAnchorageCapacityUtilizationManager
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly ITrussForce trussForce;
        private readonly IDecimalSettings decimalSettings;

        public AnchorageCapacityUtilizationManager(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, ITrussForce trussForce, IDecimalSettings decimalSettings)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.trussForce = trussForce;
            this.decimalSettings = decimalSettings;
        }

        /// <summary>
        /// The worst tension and worst compression anchorages are found separately, and the one
        /// with the larger governing ratio is returned; a tie goes to tension. If neither search
        /// finds a ratio above zero, both are null and null is returned.
        /// </summary>
        public IAnchorage AnchorageMaximumUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages)
        {
            var anchorageList = anchorages.ToList();
            var maxAnchorageTension = AnchorageMaximumTensionUtilizationAllLoadCombinations(anchorageList);
            var maxAnchorageCompression = AnchorageMaximumCompressionUtilizationAllLoadCombinations(anchorageList);

            var maxTension = 0.0;
            var maxCompression = 0.0;

            if (maxAnchorageTension != null)
            {
                maxTension = TensionUtilizationAllLoadCombinations(maxAnchorageTension);
            }

            if (maxAnchorageCompression != null)
            {
                maxCompression = CompressionUtilizationAllLoadCombinations(maxAnchorageCompression);

            }

            return !(maxTension < maxCompression) ? maxAnchorageTension : maxAnchorageCompression;
        }

        /// <summary>
        /// The strict comparison keeps the first anchorage with the largest ratio when later ones
        /// only equal it. Ratios of zero never select an anchorage, so an empty list or all-zero
        /// ratios give null.
        /// </summary>
        public IAnchorage AnchorageMaximumTensionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages)
        {
            var index = -1;
            var max = 0.0;
            var anchorageList = anchorages.ToList();

            for (var i = 0; i < anchorageList.Count; i++)
            {
                var val = TensionUtilizationAllLoadCombinations(anchorageList[i]);

                if (max < val)
                {
                    max = val;
                    index = i;
                }
            }

            if (index == -1)
            {
                return null;
            }

            return anchorageList[index];
        }

        /// <summary>
        /// Same search as for tension, using each anchorage's maximum compression ratio.
        /// </summary>
        public IAnchorage AnchorageMaximumCompressionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages)
        {
            var index = -1;
            var max = 0.0;
            var anchorageList = anchorages.ToList();

            for (var i = 0; i < anchorageList.Count; i++)
            {
                var val = CompressionUtilizationAllLoadCombinations(anchorageList[i]);

                if (max < val)
                {
                    max = val;
                    index = i;
                }
            }

            if (index == -1)
            {
                return null;
            }

            return anchorageList[index];
        }

        /// <summary>
        /// Records the combination with the largest of the tension and compression ratios; ratios
        /// (0.4, 0.7) and then (0.9, 0.2) select the second. Returns Guid.Empty if no ratio exceeds
        /// zero.
        /// </summary>
        public Guid GetMaximumUtilizationLoadCombination(IAnchorage anchorage)
        {
            var max = 0.0;
            var loadCombinationGuid = Guid.Empty;

            foreach (var loadCombination in unitOfWork.LoadCombinationRepository.GetAll())
            {
                var compression = Compression(anchorage, loadCombination.Guid);
                var tension = Tension(anchorage, loadCombination.Guid);

                if (max < tension || max < compression)
                {
                    max = Math.Max(tension, compression);
                    loadCombinationGuid = loadCombination.Guid;
                }
            }

            return loadCombinationGuid;
        }

        /// <summary>
        /// Returns Guid.Empty when no calculated combination gives a compression ratio above zero;
        /// on a tie the earlier combination is kept.
        /// </summary>
        public Guid GetMaximumCompressionUtilizationLoadCombination(IAnchorage anchorage)
        {
            var max = 0.0;
            var loadCombinationGuid = Guid.Empty;

            foreach (var loadCombination in loadCombinationService.GetAllCalculated())
            {
                var compression = Compression(anchorage, loadCombination.Guid);

                if (max < compression)
                {
                    max = compression;
                    loadCombinationGuid = loadCombination.Guid;
                }
            }

            return loadCombinationGuid;
        }

        /// <summary>
        /// Tension counterpart of the compression search, with the same Guid.Empty and tie
        /// behaviour.
        /// </summary>
        public Guid GetMaximumTensionUtilizationLoadCombination(IAnchorage anchorage)
        {
            var max = 0.0;
            var loadCombinationGuid = Guid.Empty;

            foreach (var loadCombination in loadCombinationService.GetAllCalculated())
            {
                var tension = Tension(anchorage, loadCombination.Guid);

                if (max < tension)
                {
                    max = tension;
                    loadCombinationGuid = loadCombination.Guid;
                }
            }

            return loadCombinationGuid;
        }

        /// <summary>
        /// For each anchorage the larger of its tension and compression ratio in this combination
        /// counts; an empty sequence gives 0.
        /// </summary>
        public double MaximumUtilizationInLoadCombination(IEnumerable<IAnchorage> anchorages, Guid loadCombinationGuid)
        {
            var max = 0.0;

            foreach (var anchorage in anchorages.ToList())
            {
                var value = Maximum(anchorage, loadCombinationGuid);
                max = Math.Max(max, value);
            }

            return max;
        }

        public double MaximumTensionUtilizationInLoadCombination(IEnumerable<IAnchorage> anchorages, Guid loadCombinationGuid)
        {
            var max = 0.0;

            foreach (var anchorage in anchorages.ToList())
            {
                var value = Tension(anchorage, loadCombinationGuid);
                max = Math.Max(max, value);
            }

            return max;
        }

        public double MaximumCompressionUtilizationInLoadCombination(IEnumerable<IAnchorage> anchorages, Guid loadCombinationGuid)
        {
            var max = 0.0;

            foreach (var anchorage in anchorages.ToList())
            {
                var value = Compression(anchorage, loadCombinationGuid);
                max = Math.Max(max, value);
            }

            return max;
        }

        public double MaximumUtilizationAllLoadCombinations(IAnchorage anchorage)
        {
            return Math.Max(TensionUtilizationAllLoadCombinations(anchorage), CompressionUtilizationAllLoadCombinations(anchorage));
        }

        public double MaximumUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages)
        {
            // The array keeps the two searches from enumerating the input more than once; the
            // result is the larger of the worst compression and the worst tension ratio.
            var anchorageArray = anchorages as IAnchorage[] ?? anchorages.ToArray();
            return Math.Max(CompressionUtilizationAllLoadCombinations(anchorageArray), TensionUtilizationAllLoadCombinations(anchorageArray));
        }

        public double TensionUtilizationAllLoadCombinations(IAnchorage anchorage)
        {
            var max = 0.0;

            foreach (var loadCombination in loadCombinationService.GetAllCalculated())
            {
                var tension = Tension(anchorage, loadCombination.Guid);

                if (max < tension)
                {
                    max = tension;
                }
            }

            return max;
        }

        /// <summary>
        /// The search returns only the anchorage, so its ratio is computed again here; a null
        /// anchorage gives 0 through Tension's null check.
        /// </summary>
        public double TensionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages)
        {
            var tensionAnchorage = AnchorageMaximumTensionUtilizationAllLoadCombinations(anchorages);
            return TensionUtilizationAllLoadCombinations(tensionAnchorage);
        }

        public double CompressionUtilizationAllLoadCombinations(IAnchorage anchorage)
        {
            var max = 0.0;

            foreach (var loadCombination in loadCombinationService.GetAllCalculated())
            {
                var compression = Compression(anchorage, loadCombination.Guid);

                if (max < compression)
                {
                    max = compression;
                }
            }

            return max;
        }

        public double CompressionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages)
        {
            var compressionAnchorage = AnchorageMaximumCompressionUtilizationAllLoadCombinations(anchorages);
            return CompressionUtilizationAllLoadCombinations(compressionAnchorage);
        }

        public double Maximum(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            return Math.Max(Compression(anchorage, loadCombinationGuid), Tension(anchorage, loadCombinationGuid));
        }

        /// <summary>
        /// A null anchorage gives 0. Otherwise the truss element's compression force for the
        /// combination is divided by the anchorage's design compression force.
        /// </summary>
        public double Compression(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            if (anchorage is null)
            {
                return 0;
            }

            var force = trussForce.GetAbsoluteMaximumCompressionForce(anchorage.Truss.Element.Guid, loadCombinationGuid);
            var designAnchorageForce = anchorage.GetDesignCompressionForce(loadCombinationGuid);

            return Utilization(designAnchorageForce, force);
        }

        public double Tension(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            if (anchorage is null)
            {
                return 0;
            }

            var force = trussForce.GetAbsoluteMaximumTensionForce(anchorage.Truss.Element.Guid, loadCombinationGuid);
            var designAnchorageForce = anchorage.GetDesignTensionForce(loadCombinationGuid);

            return Utilization(designAnchorageForce, force);
        }

        /// <summary>
        /// The threshold is 10 to the power of minus the configured decimal count, so 3 decimals
        /// give 0.001. The force is checked first, so a force below it gives 0 even when the design
        /// force is also below it. A larger force over a design force below the threshold gives
        /// 1,000,000 instead of a division by a near-zero value. Otherwise a force of 50 over a
        /// design force of 200 gives 0.25.
        /// </summary>
        private double Utilization(double designAnchorageForce, double force)
        {
            if (Math.Abs(force) < Math.Pow(10, -decimalSettings.Values()))
            {
                return 0;
            }

            if (Math.Abs(designAnchorageForce) < Math.Pow(10, -decimalSettings.Values()))
            {
                return Math.Pow(10, 6);
            }

            return force / designAnchorageForce;
        }
    }
}
