/*
 * Holds the stiffness of one spring direction as a negative side and a positive side, both
 * inherited from StiffnessDto, so the model doubles as its DTO. It tests whether both sides are
 * free and compares two stiffnesses within a tolerance. It combines two stiffnesses by taking the
 * smaller value on each side.
 */
using System;
using Domain.DataTransferObject.Stiffness;

namespace Domain.Models.Dimension.Stiffness
{
    /// <summary>
    /// Spring stiffness of one direction, for the positive and the negative side. A side below
    /// 10^-3 carries nothing, as in PlasticLimit.GetLimit.
    /// </summary>
    public class Stiffness : StiffnessDto, IStiffness, IDto<StiffnessDto>
    {
        public Stiffness()
        {
        }

        /// <summary>
        /// Takes the negative side first, and the other classes here call it in that order.
        /// </summary>
        public Stiffness(double negative, double positive)
        {
            Negative = negative;
            Positive = positive;
        }

        public Stiffness(StiffnessDto dto)
        {
            Positive = dto.Positive;
            Negative = dto.Negative;
        }

        public bool IsFree()
        {
            // Both sides must be under 0.001 in size. For example, (0.0005, -0.0002) is free, but
            // (0.0005, 0.002) is not.
            return Math.Abs(Positive) < Math.Pow(10, -3) && Math.Abs(Negative) < Math.Pow(10, -3);
        }

        public double Maximum()
        {
            // The comparison is signed: with Positive 3 and Negative -5, Maximum gives 3 and
            // Minimum gives -5.
            return Math.Max(Positive, Negative);
        }

        public double Minimum()
        {
            return Math.Min(Positive, Negative);
        }

        public IStiffness GetMinimumStiffness(IStiffness other)
        {
            // Each side is compared on its own. For example, (neg 4, pos 9) with (neg 6, pos 2)
            // gives (neg 4, pos 2).
            return new Stiffness(Math.Min(Negative, other.Negative), Math.Min(Positive, other.Positive));
        }

        /// <summary>
        /// Sides count as equal within 0.1, as plastic limits do.
        /// </summary>
        public bool Equals(IStiffness other)
        {
            if (other == null) return false;
            return Math.Abs(Positive - other.Positive) <= 0.1 && Math.Abs(Negative - other.Negative) <= 0.1;
        }

        public IStiffness DeepCopy()
        {
            return new Stiffness(Negative, Positive);
        }

        public IStiffness ShallowCopy()
        {
            return (IStiffness)MemberwiseClone();
        }

        public StiffnessDto ConvertToDto()
        {
            // Returns this same object, so the DTO and the model are one instance.
            return this;
        }
    }
}
