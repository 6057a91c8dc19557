using System;

namespace Common.Math
{
    /// <summary>
    /// A value and the guid of what it belongs to, e.g. a result and its load combination.
    /// </summary>
    public sealed class GuidValue
    {
        public GuidValue()
        {
        }

        public GuidValue(Guid guid, double value)
        {
            Guid = guid;
            Value = value;
        }

        public Guid Guid { get; set; }

        public double Value { get; set; }

        /// <summary>
        /// Keeps the larger value with its guid; while no guid is held any value is taken.
        /// </summary>
        public GuidValue GetMaximum(Guid guid, double value)
        {
            if (Guid == Guid.Empty || Value < value)
            {
                Guid = guid;
                Value = value;
            }

            return this;
        }
    }
}
