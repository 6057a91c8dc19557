/*
 * Dimension result store queried by element, load combination and line index, in single and
 * multi-element forms. The GetMaximumResult overloads return selector objects rather than lists.
 * GetLineDistribution turns one element's result in one load combination into ILineDistribution
 * entries for a given ForceType.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.DimensionResult.Maximum;
using System;
using System.Collections.Generic;
namespace Domain.UnitOfWork.Repository {
    public interface IDimensionResultRepository : IRepository<IDimensionResult> {
        IEnumerable<IDimensionResult> GetDimensionResults(Guid elementGuid);
        /// <summary>
        /// Narrows an element's results to one line index; unlike GetDimensionResult, the index has
        /// no default here.
        /// </summary>
        IEnumerable<IDimensionResult> GetDimensionResults(Guid elementGuid, int lineIndex);
        IEnumerable<IDimensionResult> GetResultsInLoadCombination(Guid loadCombinationGuid);
        /// <summary>
        /// The load combination Guid comes first here, but GetMultipleElementsDimensionResult(Guid,
        /// Guid) takes the element Guid first; both are Guids, so a swap compiles and silently
        /// queries the wrong pair.
        /// </summary>
        IEnumerable<IDimensionResult> GetDimensionResults(Guid loadCombinationGuid, Guid elementGuid);
        IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(IEnumerable<Guid> elementGuids);
        /// <summary>
        /// Gets the dimension results for a collection of elements within the specified load combinations
        /// </summary>
        /// <param name="elementGuids"></param>
        /// <param name="loadCombinationGuids"></param>
        /// <returns></returns>
        IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids);
        IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid);
        IEnumerable<IDimensionResult> GetMultipleElementsDimensionResult(Guid elementGuid, Guid loadCombinationGuid);

        IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult> GetMaximumResult(IEnumerable<Guid> elementGuids);
        IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult> GetMaximumResult(IEnumerable<Guid> elementGuids, IEnumerable<Guid> loadCombinationGuids);

        /// <summary>
        /// Gets the maximum results for an element
        /// </summary>
        /// <param name="elementGuid">The element to get the results from</param>
        /// <returns>A selector containing the results</returns>
        IDimensionElementResultValueSelector GetMaximumResult(Guid elementGuid);
        /// <summary>
        /// lineIndex defaults to 0, so calls that omit it read line index 0; GetLineDistribution
        /// shares this default.
        /// </summary>
        IDimensionResult GetDimensionResult(Guid loadCombinationGuid, Guid elementGuid, int lineIndex = 0);
        List<ILineDistribution> GetLineDistribution(ForceType forceType, Guid loadCombinationGuid, Guid elementGuid, int lineIndex = 0);

    }
}
