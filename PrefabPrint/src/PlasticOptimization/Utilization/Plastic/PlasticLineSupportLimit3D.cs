/*
 * Derives a line support's plastic limits in local Y, local Z and shear from stiffnesses and
 * optional plastic limits, with no material limit. It also tells the passed Resultant3D which
 * normal force directions can act. All limits are readonly and fixed in the constructor. A
 * stiffness below 1e-6 gives a zero limit, and a missing plastic limit gives 1e12. Detachment is
 * read from one DetachEnum value.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Stiffness;
using PrefabPrint.PlasticOptimization.Utilization.Resultant;
using System;

namespace PrefabPrint.PlasticOptimization.Utilization.Plastic
{
    public class PlasticLineSupportLimit3D : IEdgeForce3D
    {
        private readonly IPlasticLimits plasticLimits;
        private readonly IStiffnesses stiffness;
        private readonly DetachEnum detachDirection;
        private readonly double frictionCoefficient;

        private readonly double compressionYLimit;
        private readonly double tensionYLimit;
        private readonly double compressionZLimit;
        private readonly double tensionZLimit;
        private readonly double shearPlasticLimit;
        /// <summary>
        /// Absolute threshold of 1e-6 for both zero stiffness and zero limits, much smaller than
        /// the 0.1 used by PlasticEdgeLimit3D.
        /// </summary>
        private readonly double tolerance = Math.Pow(10, -6);

        public PlasticLineSupportLimit3D(Resultant3D resultant, IPlasticLimits plasticLimits,
            IStiffnesses stiffness, DetachEnum detachDirection, double frictionCoefficient)
        {
            this.plasticLimits = plasticLimits;
            this.stiffness = stiffness;
            this.detachDirection = detachDirection;
            this.frictionCoefficient = frictionCoefficient;

            tensionYLimit = CalculateYTensionLimit();
            compressionYLimit = CalculateYCompressionLimit();
            tensionZLimit = CalculateZTensionLimit();
            compressionZLimit = CalculateZCompressionLimit();
            shearPlasticLimit = CalculateShearPlasticLimit();

            // Runs only after all limits are set. Each axis is told whether it has compression and
            // tension capacity above tolerance. Example: a Y positive stiffness of 5 with no
            // plastic limit gives tension 1e12 and a true tension flag.
            resultant.ForceY.SetNormalForceType(tolerance < compressionYLimit, tolerance < tensionYLimit);
            resultant.ForceZ.SetNormalForceType(tolerance < compressionZLimit, tolerance < tensionZLimit);
        }

        public double GetShear()
        {
            return shearPlasticLimit;
        }

        /// <summary>
        /// Only one of IsDetachedTensionY and IsDetachedTensionZ can be true, because both compare
        /// the same detachDirection.
        /// </summary>
        public bool IsDetachedTensionY()
        {
            return detachDirection == DetachEnum.YLocalDirectionTension;
        }

        public bool IsDetachedTensionZ()
        {
            return detachDirection == DetachEnum.ZLocalDirectionTension;
        }

        public bool IsPureShear()
        {
            if (Math.Abs(compressionYLimit) > tolerance)
            {
                return false;
            }
            if (Math.Abs(tensionYLimit) > tolerance)
            {
                return false;
            }
            if (Math.Abs(compressionZLimit) > tolerance)
            {
                return false;
            }
            if (Math.Abs(tensionZLimit) > tolerance)
            {
                return false;
            }
            if (Math.Abs(shearPlasticLimit) > tolerance)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Free here requires pure shear with a small shear limit: all four normal limits within
        /// 1e-6 and a shear magnitude in (1e-6, 0.1].
        /// </summary>
        public bool IsFree()
        {
            if (!IsPureShear())
            {
                return false;
            }
            if (0.1 < Math.Abs(shearPlasticLimit))
            {
                return false;
            }
            return true;
        }

        public double GetFrictionCoefficient()
        {
            return Math.Pow(10, 12);
        }

        public double GetYTension()
        {
            return tensionYLimit;
        }

        public double GetYCompression()
        {
            return compressionYLimit;
        }

        public double GetZTension()
        {
            return tensionZLimit;
        }

        public double GetZCompression()
        {
            return compressionZLimit;
        }

        /// <summary>
        /// This limit, like the other three normal limits below, is zero when the stiffness in its
        /// direction is below 1e-6, whatever the plastic limit says. Otherwise it is the plastic
        /// limit, or 1e12 when none is given.
        /// </summary>
        private double CalculateYTensionLimit()
        {
            if (Math.Abs(stiffness.MovingLocalY.Positive) < tolerance)
            {
                return 0;
            }

            return plasticLimits.MovingLocalY.Positive ?? Math.Pow(10, 12);
        }

        private double CalculateYCompressionLimit()
        {
            if (Math.Abs(stiffness.MovingLocalY.Negative) < tolerance)
            {
                return 0;
            }

            return plasticLimits.MovingLocalY.Negative ?? Math.Pow(10, 12);
        }

        private double CalculateZTensionLimit()
        {
            if (Math.Abs(stiffness.MovingLocalZ.Positive) < tolerance)
            {
                return 0;
            }

            return plasticLimits.MovingLocalZ.Positive ?? Math.Pow(10, 12);
        }

        private double CalculateZCompressionLimit()
        {
            if (Math.Abs(stiffness.MovingLocalZ.Negative) < tolerance)
            {
                return 0;
            }

            return plasticLimits.MovingLocalZ.Negative ?? Math.Pow(10, 12);
        }

        /// <summary>
        /// Starts at 1e12 and takes the smaller of any given X limits. Example: negative 40 with
        /// positive null gives 40, and both null give 1e12. The limit is zero only when both X
        /// stiffnesses are below 1e-6.
        /// </summary>
        private double CalculateShearPlasticLimit()
        {
            if (Math.Max(Math.Abs(stiffness.MovingLocalX.Negative), Math.Abs(stiffness.MovingLocalX.Positive)) < tolerance)
            {
                return 0;
            }

            var limit = Math.Pow(10, 12);
            if (plasticLimits.MovingLocalX.Negative != null)
            {
                limit = Math.Min(limit, (double) plasticLimits.MovingLocalX.Negative);
            }

            if (plasticLimits.MovingLocalX.Positive != null)
            {
                limit = Math.Min(limit, (double) plasticLimits.MovingLocalX.Positive);
            }

            return limit;
        }
    }
}
