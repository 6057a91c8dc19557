/*
 * Tracks the smallest and largest of the doubles added through a fluent Add and AddRange that
 * return the same instance, plus the larger of their magnitudes.
 */
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using Common.Interfaces.Math;
using System.Collections.Generic;
using System;

namespace Common.Math
{
    public sealed class MinMax : IMinMax<double>, IAddBuilder<MinMax, double>, IFluentInterface
    {
        #region IMinMax

        /// <summary>
        /// Both bounds start at 0, so adding only 3 and 5 leaves the minimum at 0 and the maximum
        /// at 5.
        /// </summary>
        private double min;
        private double max;

        public MinMax Add(double toAdd)
        {
            max = System.Math.Max(toAdd, max);
            min = System.Math.Min(toAdd, min);
            return this;
        }

        public MinMax AddRange(IEnumerable<double> toAdd)
        {
            foreach (var add in toAdd)
            {
                Add(add);
            }
            return this;
        }

        public double GetMaximum() => max;

        public double GetMinimum() => min;

        /// <summary>
        /// With a minimum of -7 and a maximum of 5 this returns 7.
        /// </summary>
        public double GetAbsoluteMaximum() => System.Math.Max(System.Math.Abs(min), System.Math.Abs(max));

        #endregion IMinMax

        Type IFluentInterface.GetType() => GetType();
    }
}
