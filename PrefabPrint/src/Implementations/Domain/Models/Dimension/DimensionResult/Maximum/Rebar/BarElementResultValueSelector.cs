/*
 * Collects FEM results for one element and sends each accepted result to six per-component
 * selectors, one for each force and moment type. The first result fixes the element GUID, and
 * later results for other elements are dropped. Add and AddRange return this for chaining, and
 * GetResult hands back the selector for one component. The six selectors are readonly fields, so
 * GetResult returns the same instance on every call and reflects every result added so far.
 */
using System;
using System.Collections.Generic;
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Models.Dimension.DimensionResult.Maximum.Bar;
using Domain.Models.Dimension.FEMResult;

namespace PrefabPrint.Implementations.Domain.Models.Dimension.DimensionResult.Maximum.Rebar
{
    /// <summary>
    /// Per-element aggregation of FEM results over the six force components, each in its own
    /// selector.
    /// </summary>
    public class BarElementResultValueSelector : IBarElementResultValueSelector
    {
        /// <summary>
        /// Stays Guid.Empty until a result with a non-empty GUID arrives. Results with an empty
        /// GUID that come first are still accepted, and the next non-empty GUID then becomes the
        /// identity.
        /// </summary>
        private Guid elementGuid;
        private readonly IBarResultValueSelector forceX = new BarResultValueSelector(ForceType.ForceX);
        private readonly IBarResultValueSelector forceY = new BarResultValueSelector(ForceType.ForceY);
        private readonly IBarResultValueSelector forceZ = new BarResultValueSelector(ForceType.ForceZ);
        private readonly IBarResultValueSelector momentX = new BarResultValueSelector(ForceType.MomentX);
        private readonly IBarResultValueSelector momentY = new BarResultValueSelector(ForceType.MomentY);
        private readonly IBarResultValueSelector momentZ = new BarResultValueSelector(ForceType.MomentZ);


        /// <inheritdoc />
        public IBarElementResultValueSelector Add(IFEMResult toAdd)
        {
            // As in the dimension selector, the first result's GUID becomes the element identity
            // and results from other elements are ignored.
            if (elementGuid == Guid.Empty)
                elementGuid = toAdd.ElementGuid;

            // A mismatched result is skipped without an error, and no selector sees it.
            if (toAdd.ElementGuid != elementGuid)
                return this;

            // Every accepted result is sent to all six selectors; each is assumed to extract its
            // own component.
            forceX.Add(toAdd);
            forceY.Add(toAdd);
            forceZ.Add(toAdd);
            momentX.Add(toAdd);
            momentY.Add(toAdd);
            momentZ.Add(toAdd);
            return this;
        }

        /// <inheritdoc />
        public IBarElementResultValueSelector AddRange(IEnumerable<IFEMResult> toAdd)
        {
            // Each result is checked on its own, so for a sequence for elements A, B, A, both A
            // results are kept and the B result is dropped.
            foreach (var femResult in toAdd)
            {
                Add((femResult));
            }

            return this;
        }


        /// <inheritdoc />
        public IBarResultValueSelector GetResult(ForceType forceType)
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                    return forceX;
                case ForceType.ForceY:
                    return forceY;
                case ForceType.ForceZ:
                    return forceZ;
                case ForceType.MomentX:
                    return momentX;
                case ForceType.MomentY:
                    return momentY;
                case ForceType.MomentZ:
                    return momentZ;
                // Any value outside the six components throws instead of returning null.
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
