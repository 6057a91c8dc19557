/*
 * Answers queries for dimensioning results by element, load combination and line index, reading
 * from a keyed lookup that the constructor registers with the base repository. Most queries start
 * from the element-keyed lookup. Narrower overloads filter that output by load combination or line
 * index, and multi-element overloads join the per-element lists. The maximum-result methods feed
 * those lists into value selectors. Single-result and distribution queries fall back to null or an
 * empty list.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.UnitOfWork.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using PrefabPrint.Implementations.Domain.Models.Dimension.DimensionResult.Maximum;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.DimensionResult;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class DimensionResultRepository : Repository<IDimensionResult>, IDimensionResultRepository
    {
        /// <summary>
        /// Holds the results keyed by element guid and by load combination guid; every query in
        /// this class reads from it rather than from the context list.
        /// </summary>
        private readonly DimensionResultRepositoryDictionaryPerformance performanceDictionary = new DimensionResultRepositoryDictionaryPerformance();

        public DimensionResultRepository(IList<IDimensionResult> context) : base(context)
        {
            // Registration happens once, in the constructor, so the lookup is in place before any
            // query runs.
            AddPerformanceDictionary(performanceDictionary);
        }

        public IEnumerable<IDimensionResult> GetDimensionResults(Guid elementGuid)
        {
            // An unknown element yields a new empty list rather than null, so the overloads below
            // can chain Where and AddRange without checks; a known element returns the stored
            // collection itself.
            if (!performanceDictionary.ElementGuidResults.ContainsKey(elementGuid))
                return new List<IDimensionResult>();
            return performanceDictionary.ElementGuidResults[elementGuid];
        }

        public IEnumerable<IDimensionResult> GetDimensionResults(Guid elementGuid, int lineIndex)
            => GetDimensionResults(elementGuid).Where(element => element.LineIndex == lineIndex);

        public IEnumerable<IDimensionResult> GetResultsInLoadCombination(Guid loadCombinationGuid)
        {
            if (!performanceDictionary.LoadCombinationGuidResults.ContainsKey(loadCombinationGuid))
                return new List<IDimensionResult>();
            return performanceDictionary.LoadCombinationGuidResults[loadCombinationGuid];
        }

        public IEnumerable<IDimensionResult> GetDimensionResults(Guid loadCombinationGuid, Guid elementGuid)
            => GetDimensionResults(elementGuid).Where(element => element.LoadCombinationGuid == loadCombinationGuid);

        public IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(IEnumerable<Guid> elementGuids)
        {
            var toReturn = new List<IDimensionResult>();
            // Results are appended in the order of the guids given: a guid listed twice
            // contributes its results twice, and an unknown guid contributes nothing.
            foreach (var guid in elementGuids)
            {
                toReturn.AddRange(GetDimensionResults(guid));
            }

            return toReturn;
        }

        public IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(IEnumerable<Guid> elementGuids,
            IEnumerable<Guid> loadCombinationGuids)
        {
            // The filter is lazy and calls Contains on loadCombinationGuids once per result, so
            // that sequence is enumerated again for each result.
            return GetMultipleElementsDimensionResult(elementGuids).Where(x => loadCombinationGuids.Contains(x.LoadCombinationGuid));
        }

        public IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(IEnumerable<Guid> elementGuids,
            Guid loadCombinationGuid)
        {
            return GetMultipleElementsDimensionResult(elementGuids).Where(x => x.LoadCombinationGuid == loadCombinationGuid);
        }

        public IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(Guid elementGuid,
            Guid loadCombinationGuid)
        {
            return GetMultipleElementsDimensionResult(new List<Guid>{elementGuid}).Where(x => x.LoadCombinationGuid == loadCombinationGuid);
        }

        public IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult> GetMaximumResult(
            IEnumerable<Guid> elementGuids)
        {
            // AddRange returns the selector, so the filled selector is returned directly; the
            // single-element overload below uses DimensionElementResultValueSelector instead.
            return new DimensionElementsResultValueSelector()
                .AddRange(GetMultipleElementsDimensionResult(elementGuids));
        }

        public IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult> GetMaximumResult(
            IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids)
        {
            return new DimensionElementsResultValueSelector()
                .AddRange(GetMultipleElementsDimensionResult(elementGuids, loadCombinationGuids));
        }

        public IDimensionElementResultValueSelector GetMaximumResult(Guid elementGuid)
        {
            return new DimensionElementResultValueSelector()
                .AddRange(GetMultipleElementsDimensionResult(new List<Guid>{elementGuid}));
        }

        public IDimensionResult GetDimensionResult(Guid loadCombinationGuid, Guid elementGuid, int lineIndex = 0)
        {
            var elements = GetDimensionResults(elementGuid)
                .Where(element => element.LoadCombinationGuid == loadCombinationGuid && element.LineIndex == lineIndex)
                .ToList();
            return elements == null || !elements.ToList().Any() ? null : elements.ToList()[0];
        }

        public List<ILineDistribution> GetLineDistribution(ForceType forceType, Guid loadCombinationGuid,
            Guid elementGuid, int lineIndex = 0)
        {
            var result = GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex);

            // Force types map to the X, Y or Z list of ForceDistribution, and moment types to
            // MomentDistribution; a missing result or an unlisted value ends at the empty list
            // below.
            if (result != null)
                switch (forceType)
                {
                    case ForceType.ForceX:
                        return result.ForceDistribution.X;
                    case ForceType.ForceY:
                        return result.ForceDistribution.Y;
                    case ForceType.ForceZ:
                        return result.ForceDistribution.Z;
                    case ForceType.MomentX:
                        return result.MomentDistribution.X;
                    case ForceType.MomentY:
                        return result.MomentDistribution.Y;
                    case ForceType.MomentZ:
                        return result.MomentDistribution.Z;
                }

            return new List<ILineDistribution>();
        }
    }
}
