/*
 * Tracks the smallest and largest values added and the Guid that came with each, through a fluent
 * Add and AddRange that return the same instance. Guid.Empty marks a bound as unset, so the first
 * Add always fills both.
 */
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using Common.Interfaces.Math;
using System.Collections.Generic;
using System;

namespace Common.Math
{
    public sealed class MinMaxGuid : IMinMax<GuidValue>, IAddBuilder<MinMaxGuid, GuidValue>, IFluentInterface
    {
        #region IMinMax

        private double min;
        private double max;
        private Guid minGuid = Guid.Empty;
        private Guid maxGuid = Guid.Empty;

        public MinMaxGuid Add(GuidValue toAdd)
        {
            // Strict comparisons keep the earlier entry on ties; an entry added with Guid.Empty
            // leaves that bound looking unset, so the next Add replaces it whatever its value.
            if (max < toAdd.Value || maxGuid == Guid.Empty)
            {
                max = toAdd.Value;
                maxGuid = toAdd.Guid;
            }
            if (toAdd.Value < min || minGuid == Guid.Empty)
            {
                min = toAdd.Value;
                minGuid = toAdd.Guid;
            }
            return this;
        }

        public MinMaxGuid AddRange(IEnumerable<GuidValue> toAdd)
        {
            foreach (var add in toAdd)
            {
                Add(add);
            }
            return this;
        }

        /// <summary>
        /// Before any Add this returns a value of 0 with Guid.Empty, and GetMinimum does the same.
        /// </summary>
        public GuidValue GetMaximum() => new GuidValue { Value = max, Guid = maxGuid };

        public GuidValue GetMinimum() => new GuidValue { Value = min, Guid = minGuid };

        /// <summary>
        /// Returns the magnitude and its Guid; equal magnitudes go to the minimum, so a minimum of
        /// -4 and a maximum of 4 give 4 with the minimum's Guid.
        /// </summary>
        public GuidValue GetAbsoluteMaximum()
        {
            if (System.Math.Abs(min) < System.Math.Abs(max))
            {
                return new GuidValue { Value = System.Math.Abs(max), Guid = maxGuid };
            }
            else
            {
                return new GuidValue { Value = System.Math.Abs(min), Guid = minGuid };
            }
        }

        #endregion IMinMax

        Type IFluentInterface.GetType() => GetType();
    }
}
