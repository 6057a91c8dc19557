/*
 * Combines three injected force-type managers (compression, tension and shear) into one
 * utilization figure or one governing load combination. Each query builds a list of element guids,
 * normally the FEM shell elements from the joined-mark service, asks each of the three managers
 * through the Get accessors, and keeps the largest value. The NoDetach methods mirror the plain
 * ones and change only the shear calls. Fields are set once in the constructor and never changed,
 * so the queries can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.Base;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using PrefabPrint.Services.EdgeConnectionReactions.ForceTypes;

namespace PrefabPrint.Services.EdgeConnectionReactions
{
    /// <summary>
    /// Merges the compression, tension and shear utilization managers into one value or one
    /// governing load combination.
    /// </summary>
    public class DesignEdgeConnectionCapacityUtilizationManager : IDesignEdgeConnectionCapacityUtilizationManager
    {
        /// <summary>
        /// The concrete managers are stored, but GetCompression and GetTension hand them out
        /// through the general interface and GetShear through the shear interface, which adds the
        /// NoDetach calls.
        /// </summary>
        private readonly CompressionUtilization compression;
        private readonly TensionUtilization tension;
        private readonly ShearUtilization shear;

        /// <summary>
        /// Supplies the calculated-to-print load combinations that both governing-combination loops
        /// walk.
        /// </summary>
        private readonly ILoadCombinationService loadCombinationService;
        /// <summary>
        /// Source of the FEM shell element guids used by every overall query except the one taking
        /// its own guid list.
        /// </summary>
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public DesignEdgeConnectionCapacityUtilizationManager(CompressionUtilization compression, TensionUtilization tension,
            ShearUtilization shear, ILoadCombinationService loadCombinationService, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.compression = compression;
            this.tension = tension;
            this.shear = shear;

            this.loadCombinationService = loadCombinationService;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        /// <summary>
        /// No load combination is passed here, so each manager decides over what range its own
        /// maximum is taken for the given elements.
        /// </summary>
        public double GetMaximumUtilization()
        {
            // Only FEM shell elements are checked.
            var elements = elementJoinedMarkService.GetFEMShellElements().Select(x => x.Element.Guid).ToList();

            var compression = GetCompression().GetMaximumUtilization(elements);
            var tension = GetTension().GetMaximumUtilization(elements);
            var shear = GetShear().GetMaximumUtilization(elements);

            // The overall result is the largest of the three force types; for example, compression
            // 0.6, tension 0.8 and shear 0.7 give 0.8.
            return Math.Max(compression, Math.Max(tension, shear));
        }

        public double GetMaximumUtilization(Guid loadCombinationGuid)
        {
            var elements = elementJoinedMarkService.GetFEMShellElements().Select(x => x.Element.Guid).ToList();

            // Compression, tension and shear each pick their governing element for this load
            // combination.
            var compressionGuid = GetCompression().GetElementMaximumUtilization(elements, loadCombinationGuid);
            // A two-step lookup: the manager first names its governing element, then reports that
            // element's value for the same combination, so the result is the value at the element
            // each manager chose.
            var compressionLargest = GetCompression().GetMaximumUtilization(compressionGuid, loadCombinationGuid);

            var tensionGuid = GetTension().GetElementMaximumUtilization(elements, loadCombinationGuid);
            var tensionLargest = GetTension().GetMaximumUtilization(tensionGuid, loadCombinationGuid);

            var shearGuid = GetShear().GetElementMaximumUtilization(elements, loadCombinationGuid);
            var shearLargest = GetShear().GetMaximumUtilization(shearGuid, loadCombinationGuid);

            // For example, compression 0.5, tension 0.9 and shear 0.4 give 0.9.
            return Math.Max(compressionLargest, Math.Max(tensionLargest, shearLargest));
        }

        /// <summary>
        /// Returns Guid.Empty when no calculated combination has a utilization above zero.
        /// </summary>
        public Guid GetMaximumUtilizationLoadCombination(Guid elementGuid)
        {
            // The running maximum starts at zero, so a combination wins only when at least one
            // force type exceeds the best value so far.
            var maximum = 0.0;
            var maximumSpan = Guid.Empty;
            foreach (var loadCombination in loadCombinationService.GetAllCalculatedToPrint())
            {
                var compression = GetCompression().GetMaximumUtilization(elementGuid, loadCombination.Guid);
                var tension = GetTension().GetMaximumUtilization(elementGuid, loadCombination.Guid);
                var shear = GetShear().GetMaximumUtilization(elementGuid, loadCombination.Guid);

                // On a tie, the earlier load combination is kept, because the check uses >=
                // against the current maximum.
                if (maximum >= tension && maximum >= compression && maximum >= shear)
                {
                    continue;
                }

                // Example: with maximum at 0.7, a combination giving compression 0.5, tension 0.75
                // and shear 0.2 passes the check above, and maximum becomes 0.75 with this
                // combination stored.
                maximum = Math.Max(tension, Math.Max(compression, shear));
                maximumSpan = loadCombination.Guid;
            }

            // Despite its name, maximumSpan holds a load combination guid.
            return maximumSpan;
        }

        /// <summary>
        /// Same as GetMaximumUtilization except that shear uses the NoDetach variant; compression
        /// and tension are unchanged.
        /// </summary>
        public double GetMaximumUtilizationNoDetach()
        {
            var elements = elementJoinedMarkService.GetFEMShellElements().Select(x => x.Element.Guid).ToList();

            var compression = GetCompression().GetMaximumUtilization(elements);
            var tension = GetTension().GetMaximumUtilization(elements);
            // Only shear switches to the NoDetach variant; compression and tension still use the
            // same calls as GetMaximumUtilization.
            var shear = GetShear().GetMaximumUtilizationNoDetach(elements);

            return Math.Max(compression, Math.Max(tension, shear));
        }

        public double GetMaximumUtilizationNoDetach(Guid loadCombinationGuid)
        {
            // Same steps as GetMaximumUtilization(Guid), but shear selects its element and reads
            // its value through the NoDetach calls.
            var elements = elementJoinedMarkService.GetFEMShellElements().Select(x => x.Element.Guid).ToList();

            var compressionGuid = GetCompression().GetElementMaximumUtilization(elements, loadCombinationGuid);
            var compressionLargest = GetCompression().GetMaximumUtilization(compressionGuid, loadCombinationGuid);

            var tensionGuid = GetTension().GetElementMaximumUtilization(elements, loadCombinationGuid);
            var tensionLargest = GetTension().GetMaximumUtilization(tensionGuid, loadCombinationGuid);

            // Both the element choice and the value read use NoDetach, so the chosen element and
            // the value come from the same variant.
            var shearGuid = GetShear().GetElementMaximumUtilizationNoDetach(elements, loadCombinationGuid);
            var shearLargest = GetShear().GetMaximumUtilizationNoDetach(shearGuid, loadCombinationGuid);

            return Math.Max(compressionLargest, Math.Max(tensionLargest, shearLargest));
        }

        /// <summary>
        /// Like the overload above, but checks only the given elements instead of every FEM shell
        /// element.
        /// </summary>
        public double GetMaximumUtilizationNoDetach(Guid loadCombinationGuid, IEnumerable<Guid> elementGuids)
        {
            // The sequence is materialized once, so a lazy source is enumerated only here and all
            // three managers receive the same guids.
            var elements = elementGuids.ToList();

            var compressionGuid = GetCompression().GetElementMaximumUtilization(elements, loadCombinationGuid);
            var compressionLargest = GetCompression().GetMaximumUtilization(compressionGuid, loadCombinationGuid);

            var tensionGuid = GetTension().GetElementMaximumUtilization(elements, loadCombinationGuid);
            var tensionLargest = GetTension().GetMaximumUtilization(tensionGuid, loadCombinationGuid);

            var shearGuid = GetShear().GetElementMaximumUtilizationNoDetach(elements, loadCombinationGuid);
            var shearLargest = GetShear().GetMaximumUtilizationNoDetach(shearGuid, loadCombinationGuid);

            return Math.Max(compressionLargest, Math.Max(tensionLargest, shearLargest));
        }

        /// <summary>
        /// NoDetach twin of GetMaximumUtilizationLoadCombination: same zero start, Guid.Empty
        /// result when nothing wins, and the earlier combination is kept on a tie; only shear uses
        /// NoDetach.
        /// </summary>
        public Guid GetMaximumUtilizationLoadCombinationNoDetach(Guid elementGuid)
        {
            var maximum = 0.0;
            var maximumSpan = Guid.Empty;
            foreach (var loadCombination in loadCombinationService.GetAllCalculatedToPrint())
            {
                var compression = GetCompression().GetMaximumUtilization(elementGuid, loadCombination.Guid);
                var tension = GetTension().GetMaximumUtilization(elementGuid, loadCombination.Guid);
                var shear = GetShear().GetMaximumUtilizationNoDetach(elementGuid, loadCombination.Guid);

                // The >= test means a later combination that only equals the current maximum does
                // not replace it.
                if (maximum >= tension && maximum >= compression && maximum >= shear)
                {
                    continue;
                }

                maximum = Math.Max(tension, Math.Max(compression, shear));
                maximumSpan = loadCombination.Guid;
            }

            return maximumSpan;
        }

        /// <summary>
        /// Every query in this class reaches the managers through these accessors rather than
        /// through the fields.
        /// </summary>
        public IEdgeConnectionCapacityUtilizationManager GetCompression()
        {
            return compression;
        }

        public IEdgeConnectionCapacityUtilizationManager GetTension()
        {
            return tension;
        }

        /// <summary>
        /// The shear manager is exposed through its wider interface because only shear offers the
        /// NoDetach methods.
        /// </summary>
        public IShearEdgeConnectionCapacityUtilizationManager GetShear()
        {
            return shear;
        }
    }
}
