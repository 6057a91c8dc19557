/*
 * Keeps one DimensionElementResultValueSelector per element guid and routes each incoming
 * dimension result to it, creating that selector the first time an element appears. GetElement
 * reads back the selector for a given element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.DimensionResult.Maximum;

namespace PrefabPrint.Implementations.Domain.Models.Dimension.DimensionResult.Maximum
{
    public class DimensionElementsResultValueSelector : IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult>
    {
        private readonly List<DimensionElementResultValueSelector> elementResults = new List<DimensionElementResultValueSelector>();

        /// <inheritdoc />
        public IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult> Add(IDimensionResult toAdd)
        {
            // Linear lookup by element guid, so the cost of Add grows with the number of distinct
            // elements held.
            var dimensionElementResultValueSelector = elementResults.FirstOrDefault(x => x.GetElementGuid() == toAdd.ElementGuid);
            if (dimensionElementResultValueSelector == null)
            {
                // The new selector has no element guid until the Add below, which makes it adopt
                // toAdd.ElementGuid so later lookups find it.
                dimensionElementResultValueSelector = new DimensionElementResultValueSelector();
                elementResults.Add(dimensionElementResultValueSelector);
            }
            dimensionElementResultValueSelector.Add(toAdd);
            return this;
        }

        /// <inheritdoc />
        public IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult> AddRange(IEnumerable<IDimensionResult> toAdd)
        {
            foreach (var dimensionResult in toAdd)
            {
                Add((dimensionResult));
            }

            return this;
        }

        /// <inheritdoc />
        public IDimensionElementResultValueSelector GetElement(Guid inputElementGuid)
        {
            // When no element matches, a fresh empty selector is returned but not stored, so
            // results added to it are not kept in this collection.
            return elementResults.FirstOrDefault(x => x.GetElementGuid() == inputElementGuid) ??
                   new DimensionElementResultValueSelector();
        }




    }
}
