/*
 * Works out an edge's plastic capacity in local Y tension and compression, in local Z and in
 * shear, from material limits, optional plastic limits and stiffnesses. It then answers capacity
 * queries through IEdgeForce3D. Limits are computed once in the constructor, can be overwritten by
 * the setters and can be narrowed by Minimum against another instance. A stiffness below Tolerance
 * in a direction gives a zero limit there, and the shear and state checks treat values within
 * Tolerance as zero. When the edge is detached in Y tension, the shear it can carry depends on
 * compression through the friction coefficient.
 */
using Domain.Models.Dimension.Stiffness;
using System;

namespace PrefabPrint.PlasticOptimization.Utilization.Plastic
{
    public class PlasticEdgeLimit3D : IEdgeForce3D
    {
        private readonly IEdgeForce2D materialLimits;
        private readonly IPlasticLimits plasticLimits;
        private readonly IStiffnesses stiffness;
        private bool isDetachedTensionY;
        private readonly double frictionCoefficient;

        private double compressionYLimit;
        private double tensionYLimit;
        private double compressionZLimit;
        private double tensionZLimit;
        private double shearPlasticLimit;
        private const double Tolerance = 0.1;
        /// <summary>
        /// Set by CalculateShearPlasticLimit when a plastic X limit is below the running shear
        /// limit. Minimum leaves it unchanged.
        /// </summary>
        private bool isShearLimitEdgeConnection;

        public PlasticEdgeLimit3D(bool edge, IEdgeForce2D materialLimits, IPlasticLimits plasticLimits,
            IStiffnesses stiffness, bool isDetachedTensionY, double frictionCoefficient)
        {
            this.materialLimits = materialLimits;
            this.plasticLimits = plasticLimits;
            this.stiffness = stiffness;
            this.isDetachedTensionY = isDetachedTensionY;
            // Friction only matters for a Y-detached edge; otherwise it is stored as 1.
            this.frictionCoefficient = isDetachedTensionY ? frictionCoefficient : 1;

            tensionYLimit = CalculateYTensionLimit();
            compressionYLimit = CalculateYCompressionLimit();
            // Z limits always start at zero and change only through the setters or Minimum.
            tensionZLimit = 0;
            compressionZLimit = 0;
            // When edge is true, a fixed 1e9 replaces the computed shear limit. Minimum against
            // another instance then takes that instance's shear whenever it is lower.
            if (edge)
            {
                shearPlasticLimit = Math.Pow(10, 9);
            }
            else
            {
                shearPlasticLimit = CalculateShearPlasticLimit();
            }
        }

        /// <summary>
        /// Narrows this instance in place to the smaller of each limit, and marks it Y-detached if
        /// either side is. Friction and isShearLimitEdgeConnection keep this instance's values.
        /// </summary>
        public PlasticEdgeLimit3D Minimum(PlasticEdgeLimit3D limit)
        {
            shearPlasticLimit = Math.Min(shearPlasticLimit, limit.shearPlasticLimit);
            compressionYLimit = Math.Min(compressionYLimit, limit.compressionYLimit);
            compressionZLimit = Math.Min(compressionZLimit, limit.compressionZLimit);
            tensionYLimit = Math.Min(tensionYLimit, limit.tensionYLimit);
            tensionZLimit = Math.Min(tensionZLimit, limit.tensionZLimit);
            isDetachedTensionY = isDetachedTensionY || limit.isDetachedTensionY;
            return this;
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
        /// A shear limit within ±0.1 is snapped to zero; otherwise it is returned unchanged.
        /// </summary>
        public double GetShear()
        {
            if (Math.Abs(shearPlasticLimit) < Tolerance)
            {
                return 0;
            }

            return shearPlasticLimit;
        }

        public void SetShear(double value)
        {
            shearPlasticLimit = 0;
        }

        public void SetYTension(double value)
        {
            tensionYLimit = value;
        }

        public void SetYCompression(double value)
        {
            compressionYLimit = value;
            // For a Y-detached edge, shear comes from friction on compression (see
            // GetShear(double)). A compression limit below 0.1 therefore also zeroes the shear
            // limit.
            if (compressionYLimit < Tolerance && isDetachedTensionY)
            {
                shearPlasticLimit = 0;
            }
        }

        public void SetZTension(double value)
        {
            tensionZLimit = value;
        }

        public void SetZCompression(double value)
        {
            compressionZLimit = value;
        }

        public bool IsDetachedTensionY()
        {
            return isDetachedTensionY;
        }

        public bool IsDetachedTensionZ()
        {
            return false;
        }

        /// <summary>
        /// Pure shear means every normal limit is within ±0.1 while the shear limit exceeds 0.1 in
        /// magnitude.
        /// </summary>
        public bool IsPureShear()
        {
            if (Math.Abs(compressionYLimit) > Tolerance)
            {
                return false;
            }
            if (Math.Abs(tensionYLimit) > Tolerance)
            {
                return false;
            }
            if (Math.Abs(compressionZLimit) > Tolerance)
            {
                return false;
            }
            if (Math.Abs(tensionZLimit) > Tolerance)
            {
                return false;
            }
            if (Math.Abs(shearPlasticLimit) > Tolerance)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Free means the edge is not in pure shear, its shear is within ±0.1 and neither Y limit
        /// is positive. Z limits are not checked here.
        /// </summary>
        public bool IsFree()
        {
            if (IsPureShear())
            {
                return false;
            }
            if (Tolerance < Math.Abs(shearPlasticLimit))
            {
                return false;
            }
            if ((0 < tensionYLimit) || (0 < compressionYLimit))
            {
                return false;
            }
            return true;
        }

        public double GetFrictionCoefficient()
        {
            return frictionCoefficient;
        }

        /// <summary>
        /// Example for a Y-detached edge with friction 0.6 and shear limit 80: compression -50
        /// gives min(30, 80) = 30, and compression -200 gives 80. A compression within 1e-6 of zero
        /// gives 0. Edges that are not detached ignore compression and return the full limit.
        /// </summary>
        public double GetShear(double compression)
        {
            if (Math.Abs(shearPlasticLimit) < Tolerance)
            {
                return 0;
            }
            if (!isDetachedTensionY)
            {
                return shearPlasticLimit;
            }
            if (Math.Abs(compression) < Math.Pow(10, -6))
            {
                return 0;
            }
            return Math.Min(-frictionCoefficient * compression, shearPlasticLimit);
        }

        public bool IsShearLimitFromEdgeConnection()
        {
            return isShearLimitEdgeConnection;
        }

        /// <summary>
        /// Starts from the material tension, and a plastic Y positive limit replaces it even when
        /// larger: material 200 and plastic 300 give 300.
        /// </summary>
        private double CalculateYTensionLimit()
        {
            if (Math.Abs(stiffness.MovingLocalY.Positive) < Tolerance)
            {
                return 0;
            }

            var limit = materialLimits.GetTension();
            if (plasticLimits.MovingLocalY.Positive != null)
            {
                limit = (double) plasticLimits.MovingLocalY.Positive;
            }

            return limit;
        }

        /// <summary>
        /// Takes the smaller of the material and plastic compression values: material 500 and
        /// plastic 300 give 300.
        /// </summary>
        private double CalculateYCompressionLimit()
        {
            if (Math.Abs(stiffness.MovingLocalY.Negative) < Tolerance)
            {
                return 0;
            }

            var limit = materialLimits.GetCompression();
            if (plasticLimits.MovingLocalY.Negative != null)
            {
                limit = Math.Min(limit, (double) plasticLimits.MovingLocalY.Negative);
            }

            return limit;
        }

        /// <summary>
        /// The limit is zero only when both X stiffnesses are below 0.1. Each plastic X limit below
        /// the running limit sets the edge-connection flag. Example: material 100, negative 80 and
        /// positive 90 give 80 with the flag set, since 90 is not below 80.
        /// </summary>
        private double CalculateShearPlasticLimit()
        {
            if (Math.Max(Math.Abs(stiffness.MovingLocalX.Negative), Math.Abs(stiffness.MovingLocalX.Positive)) < Tolerance)
            {
                return 0;
            }

            var limit = materialLimits.GetShear();
            if (plasticLimits.MovingLocalX.Negative != null)
            {
                if (plasticLimits.MovingLocalX.Negative < limit)
                {
                    isShearLimitEdgeConnection = true;
                }

                limit = Math.Min(limit, (double) plasticLimits.MovingLocalX.Negative);
            }

            if (plasticLimits.MovingLocalX.Positive != null)
            {
                if (plasticLimits.MovingLocalX.Positive < limit)
                {
                    isShearLimitEdgeConnection = true;
                }

                limit = Math.Min(limit, (double) plasticLimits.MovingLocalX.Positive);
            }

            return limit;
        }
    }
}
