/*
 * Holds a nullable negative and positive limit, where a null side means unbounded, and builds new
 * pairs from it. GetLimit zeroes a side whose stiffness is near zero, GetMinimumLimit keeps the
 * smaller value per side, and Equals compares both sides with a tolerance of 0.1.
 */
using System;
using Domain.DataTransferObject.Stiffness;

namespace Domain.Models.Dimension.Stiffness
{
    /// <inheritdoc cref="PlasticLimitDto" />
    public class PlasticLimit : PlasticLimitDto, IPlasticLimit
    {
        public PlasticLimit()
        {
            // Both sides start at 10^6. PlasticLimits reports a limit only below 0.99·10^6, so
            // there this default reads as no limit.
            Positive = Math.Pow(10, 6);
            Negative = Math.Pow(10, 6);
        }

        /// <summary>
        /// Negative comes first; PlasticLimits.Inverse passes Positive first to swap the sides.
        /// </summary>
        public PlasticLimit(double? negative, double? positive)
        {
            Negative = negative;
            Positive = positive;
        }

        public PlasticLimit(PlasticLimitDto dto)
        {
            Positive = dto.Positive;
            Negative = dto.Negative;
        }

        public IPlasticLimit DeepCopy()
        {
            return new PlasticLimit
            {
                Positive = Positive, Negative = Negative
            };
        }

        public IPlasticLimit ShallowCopy()
        {
            return (IPlasticLimit) MemberwiseClone();
        }

        public PlasticLimitDto ConvertToDto()
        {
            return this;
        }

        public bool Equals(IPlasticLimit other)
        {
            if (other == null) return false;
            if (!NullableDoubleEqual(Positive, other.Positive)) return false;
            return NullableDoubleEqual(Negative, other.Negative);
        }

        public IPlasticLimit GetLimit(IStiffness stiffness)
        {
            // Null becomes +∞, then a stiffness under 10^-3 forces that side to 0. For Negative
            // null, Positive 200, stiffness.Negative 0.0005 and stiffness.Positive 5, the result
            // is (0, 200).
            double negative = Negative ?? double.PositiveInfinity;
            double positive = Positive ?? double.PositiveInfinity;
            if (stiffness.Negative < Math.Pow(10, -3)) negative = 0;

            if (stiffness.Positive < Math.Pow(10, -3)) positive = 0;

            return new PlasticLimit(negative, positive);
        }

        private static bool NullableDoubleEqual(double? d1, double? d2)
        {
            // Two nulls match and a single null does not; otherwise values within 0.1 match, so
            // 100.05 equals 100.0 but 100.2 does not.
            if (!d1.HasValue && !d2.HasValue) return true;

            if (!d1.HasValue || !d2.HasValue) return false;

            var substract = d1 - d2;
            if (Math.Abs(substract.Value) > 0.1)
                return false;
            return true;
        }

        /// <summary>
        /// Null counts as +∞ on each side, so the result is never null: min(null, 50) gives 50.
        /// </summary>
        public IPlasticLimit GetMinimumLimit(IPlasticLimit other)
        {
            return new PlasticLimit
            {
                Negative = Math.Min(Negative ?? double.PositiveInfinity,
                    other.Negative ?? double.PositiveInfinity),
                Positive = Math.Min(Positive ?? double.PositiveInfinity,
                    other.Positive ?? double.PositiveInfinity)
            };
        }
    }
}
