/*
 * Accumulates force values from FEM results so their extremes can be queried together with the
 * load combination that produced each one. BarResultValueSelector is fixed to one ForceType. It
 * feeds every value that each result reports for that type into a single MinMaxGuid, tagged with
 * the result's LoadCombinationGuid. BarElementsResultValueSelector groups incoming results by
 * ElementGuid into per-element selectors, creating one the first time an element appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using Common.Interfaces.Forces;
using Common.Interfaces.Math;
using Common.Math;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Models.Dimension.DimensionResult.Maximum.Bar;
using Domain.Models.Dimension.FEMResult;
using Domain.Services.Enum;

namespace PrefabPrint.Implementations.Domain.Models.Dimension.DimensionResult.Maximum.Rebar
{
    public class BarResultValueSelector : IBarResultValueSelector,
        IAddBuilder<IBarResultValueSelector, IFEMResult>, IFluentInterface, IAnyLoad
    {
        private readonly ForceType forceType;
        /// <summary>
        /// Shared across all Add calls for the lifetime of the selector and never reset. Feeding
        /// the same result twice counts its values twice.
        /// </summary>
        private readonly MinMaxGuid force = new MinMaxGuid();
        public BarResultValueSelector(ForceType forceType)
        {
            this.forceType = forceType;
        }

        public IBarResultValueSelector Add(IFEMResult toAdd)
        {
            foreach (var d in toAdd.GetForceValues(forceType))
            {
                // A single result can yield several values for the force type. Each one is stored
                // with the same combination Guid, so an extremum reports which combination it came
                // from.
                force.Add(new GuidValue(toAdd.LoadCombinationGuid, d));
            }

            return this;
        }

        public IBarResultValueSelector AddRange(IEnumerable<IFEMResult> toAdd)
        {
            foreach (var feMresult in toAdd)
            {
                Add(feMresult);
            }

            return this;
        }

        public IMinMax<GuidValue> MinMaxValue()
        {
            return force;
        }

        public GuidValue Value(ExtremumType type)
        {
            switch (type)
            {
                case ExtremumType.MaximumAbsolute:
                    return force.GetAbsoluteMaximum();
                case ExtremumType.Maximum:
                    return force.GetMaximum();
                case ExtremumType.Minimum:
                    return force.GetMinimum();
                default:
                    // Any ExtremumType other than the three handled cases throws.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        public bool AnyLoad()
        {
            // Only the largest absolute value is compared against 0.01. For example, extremes of
            // 0.005 and -0.004 give false, while a single value of -0.02 gives true.
            if (0.01 < Math.Abs(force.GetAbsoluteMaximum().Value))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public class BarElementsResultValueSelector : IElementsResultValueSelector<IBarElementResultValueSelector,
            IFEMResult>, IAddBuilder<IElementsResultValueSelector<IBarElementResultValueSelector,
            IFEMResult>, IFEMResult>, IFluentInterface
    {

        private readonly List<IBarElementResultValueSelector> elementResults =
            new List<IBarElementResultValueSelector>();

        public IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult> Add(IFEMResult toAdd)
        {
            // This is a linear search over the existing per-element selectors, matched on element
            // Guid.
            var element =
                elementResults.FirstOrDefault(x => x.GetElementGuid() == toAdd.ElementGuid);


            if (element == null)
            {
                // The first result for an element creates its selector. Later results with the
                // same ElementGuid are added to that same selector.
                element = new BarElementResultValueSelector();
                elementResults.Add(element);
            }

            element.Add(toAdd);

            return this;
        }

        public IElementsResultValueSelector<IBarElementResultValueSelector,
            IFEMResult> AddRange(IEnumerable<IFEMResult> toAdd)
        {
            foreach (var feMresult in toAdd)
            {
                Add(feMresult);
            }

            return this;
        }

        public IBarElementResultValueSelector GetElement(Guid inputElementGuid)
        {
            // Returns null when no result for that element Guid has been added.
            return elementResults.FirstOrDefault(x => x.GetElementGuid() == inputElementGuid);
        }

    }
}
