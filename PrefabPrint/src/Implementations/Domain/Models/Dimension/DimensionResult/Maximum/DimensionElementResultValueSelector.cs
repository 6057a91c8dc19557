/*
 * Sorts dimension results for a single element into six per-force-component lists, each holding
 * one line selector per line index. Add sends a result through AddResult once per force type. The
 * first result seen fixes which element this instance covers, and later results for a different
 * element are dropped. GetResults hands back the live list for a force type, and AddResult uses
 * that same list to create and store any missing line selector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.DimensionResult.Maximum;

namespace PrefabPrint.Implementations.Domain.Models.Dimension.DimensionResult.Maximum
{
    public class DimensionElementResultValueSelector : IDimensionElementResultValueSelector
    {
        /// <summary>
        /// Holds Guid.Empty until a result is added; AddResult then copies that result's element
        /// guid and uses it to filter the results that follow.
        /// </summary>
        private Guid elementGuid;
        /// <summary>
        /// One list per force type, each starting empty and gaining one line selector per distinct
        /// line index as results arrive; GetResults maps each ForceType to one of these six lists.
        /// </summary>
        private readonly List<IDimensionLineResultValueSelector> fx = new List<IDimensionLineResultValueSelector>(new List<DimensionLineResultValueSelector>());
        private readonly List<IDimensionLineResultValueSelector> fy = new List<IDimensionLineResultValueSelector>(new List<DimensionLineResultValueSelector>());
        private readonly List<IDimensionLineResultValueSelector> fz = new List<IDimensionLineResultValueSelector>(new List<DimensionLineResultValueSelector>());
        private readonly List<IDimensionLineResultValueSelector> mx = new List<IDimensionLineResultValueSelector>(new List<DimensionLineResultValueSelector>());
        private readonly List<IDimensionLineResultValueSelector> my = new List<IDimensionLineResultValueSelector>(new List<DimensionLineResultValueSelector>());
        private readonly List<IDimensionLineResultValueSelector> mz = new List<IDimensionLineResultValueSelector>(new List<DimensionLineResultValueSelector>());


        /// <inheritdoc />
        public IDimensionElementResultValueSelector Add(IDimensionResult toAdd)
        {
            // Each of the six calls files the same result into a different force list, so one
            // result can create up to six line selectors.
            AddResult(toAdd, ForceType.ForceX);
            AddResult(toAdd, ForceType.ForceY);
            AddResult(toAdd, ForceType.ForceZ);
            AddResult(toAdd, ForceType.MomentX);
            AddResult(toAdd, ForceType.MomentY);
            AddResult(toAdd, ForceType.MomentZ);

            return this;
        }

        private void AddResult(IDimensionResult toAdd, ForceType forceType)
        {
            // Runs on every call, so while no element guid is held yet, the incoming result's guid
            // is adopted.
            if (elementGuid == Guid.Empty)
                elementGuid = toAdd.ElementGuid;

            // Results for another element are ignored silently, so callers must group results by
            // element first, as DimensionElementsResultValueSelector does.
            if (toAdd.ElementGuid != elementGuid)
                return;

            var results = GetResults(forceType);
            // Linear search by line index; for example, results with line indices 0, 2, 0 leave
            // two selectors (for 0 and 2) in each force list.
            var limitValues = results.FirstOrDefault(x => x.GetLineIndex() == toAdd.LineIndex);
            if (limitValues == null)
            {
                limitValues = new DimensionLineResultValueSelector(forceType, toAdd.LineIndex);
                results.Add(limitValues);
            }

            // The line selector's own line-index check passes here because it was found or created
            // with toAdd.LineIndex.
            limitValues.Add(toAdd);
        }


        /// <inheritdoc />
        public IDimensionElementResultValueSelector AddRange(IEnumerable<IDimensionResult> toAdd)
        {
            foreach (var dimensionResult in toAdd)
            {
                Add((dimensionResult));
            }

            return this;
        }


        /// <inheritdoc />
        public IList<IDimensionLineResultValueSelector> GetResults(ForceType forceType)
        {
            // Returns the stored list itself, not a copy, so additions made by callers change this
            // selector; a value outside the six force types throws ArgumentOutOfRangeException.
            switch (forceType)
            {
                case ForceType.ForceX:
                    return fx;
                case ForceType.ForceY:
                    return fy;
                case ForceType.ForceZ:
                    return fz;
                case ForceType.MomentX:
                    return mx;
                case ForceType.MomentY:
                    return my;
                case ForceType.MomentZ:
                    return mz;
                default:
                    throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }



        /// <inheritdoc />
        public Guid GetElementGuid()
        {
            return elementGuid;
        }
    }
}
