/*
 * Four strategies turn the force and moment of a ResultantNormalForce into tension and compression
 * values for a normal force diagram. ResultantNormalForce.SetNormalForceType picks one of them
 * from its two plastic-limit flags. Every strategy except NormalForceNoLoad keeps a reference back
 * to that resultant and reads GetForce, GetMoment and GetEffectiveLength on each call. Their
 * results therefore follow any later SetForce or SetMoment on it.
 */
using System;

namespace PrefabPrint.PlasticOptimization.Utilization.Resultant.NormalForce
{
    /// <summary>
    /// Chosen when neither plastic limit is set: both values are zero whatever force or moment the
    /// resultant holds.
    /// </summary>
    public class NormalForceNoLoad : INormalForce2D
    {
        public double GetTension()
        {
            return 0;
        }

        public double GetCompression()
        {
            return 0;
        }
    }

    /// <summary>
    /// For a tension limit, a compressive resultant gives no tension. A non-negative force whose
    /// effective length is at or below 1e-6 reports double.MaxValue as tension.
    /// </summary>
    public class NormalForceTensionPlasticLimit : INormalForce2D
    {
        private readonly ResultantNormalForce resultant;
        private readonly double length;

        public NormalForceTensionPlasticLimit(ResultantNormalForce resultant, double length)
        {
            this.resultant = resultant;
            this.length = length;
        }

        public double GetTension()
        {
            if (resultant.GetForce() < 0)
            {
                return 0;
            }

            if (resultant.GetEffectiveLength() <= Math.Pow(10, -6))
            {
                return double.MaxValue;
            }

            return resultant.GetForce();
        }

        /// <summary>
        /// A non-negative force gives the negated moment excess. Example: length 2, F = 1, M = 3
        /// gives effective length 2 − 2·3 = −4, delta |2·3/2| − 1 = 2, so compression is −2.
        /// </summary>
        public double GetCompression()
        {
            if (resultant.GetForce() < 0)
            {
                return resultant.GetForce();
            }

            return -GetDeltaNormalForce();
        }

        private double GetDeltaNormalForce()
        {
            double effectiveLength = resultant.GetEffectiveLength();
            // A positive effective length means |M/F| is under half the length, so the moment adds
            // no extra force.
            if (0 < effectiveLength)
            {
                // ekstra tension is not showen in normalforcediagram. 
                return 0;
            }

            // Here |M/F| ≥ length/2, so |F| ≤ 2|M|/length, and for a positive length the
            // difference is zero or more.
            return Math.Abs(2 * resultant.GetMoment() / length) - Math.Abs(resultant.GetForce());
        }
    }

    public class NormalForceCompressionPlasticLimit : INormalForce2D
    {
        private readonly ResultantNormalForce resultant;
        private readonly double length;

        public NormalForceCompressionPlasticLimit(ResultantNormalForce resultant, double length)
        {
            this.resultant = resultant;
            this.length = length;
        }

        /// <summary>
        /// A force above 1e-6 is returned as tension unchanged. Otherwise the tension comes only
        /// from the moment term, taken as a magnitude.
        /// </summary>
        public double GetTension()
        {
            if (Math.Pow(10, -6) < resultant.GetForce())
            {
                return resultant.GetForce();
            }
            return Math.Abs(GetDeltaNormalForce());
        }

        /// <summary>
        /// This mirrors the tension class: a tensile force gives 0, and an effective length at or
        /// below 1e-6 gives double.MinValue, the most negative double.
        /// </summary>
        public double GetCompression()
        {
            if (0 < resultant.GetForce())
            {
                return 0;
            }

            if (resultant.GetEffectiveLength() <= Math.Pow(10, -6))
            {
                return double.MinValue;
            }
            return resultant.GetForce();
        }

        /// <summary>
        /// With a positive effective length and |F| under 1e-3, the delta is the signed 2M/length.
        /// For example, M = −3 and length 2 give −3, which GetTension turns into 3.
        /// </summary>
        private double GetDeltaNormalForce()
        {
            double effectiveLength = resultant.GetEffectiveLength();
            if (0 < effectiveLength)
            {
                // extra load is not shown in normal force diagram if effective length is greater than zero.
                if (Math.Abs(resultant.GetForce()) < Math.Pow(10, -3))
                {
                    // extra force is shown because of the moment.
                    return resultant.GetMoment() / length * 2;
                }
                return 0;
            }

            return Math.Abs(2 * resultant.GetMoment() / length) - Math.Abs(resultant.GetForce());
        }
    }

    /// <summary>
    /// When the eccentricity exceeds a quarter of edgeLength, tension and compression both widen by
    /// the same delta. Their sum therefore stays equal to the force.
    /// </summary>
    public class NormalForceCompressionTensionPlasticLimit : INormalForce2D
    {
        private readonly ResultantNormalForce resultant;
        private readonly double edgeLength;

        public NormalForceCompressionTensionPlasticLimit(ResultantNormalForce resultant, double edgeLength)
        {
            this.resultant = resultant;
            this.edgeLength = edgeLength;
        }

        public double GetTension()
        {
            var normalForceTension = Math.Max(0, resultant.GetForce());

            if (IsSingleValue())
            {
                return normalForceTension;
            }

            return normalForceTension + GetDeltaForce();
        }

        public double GetCompression()
        {
            var normalForceCompression = Math.Min(0, resultant.GetForce());

            if (IsSingleValue())
            {
                return normalForceCompression;
            }

            return normalForceCompression - GetDeltaForce();
        }

        /// <summary>
        /// Example: edgeLength 2, F = −1, M = 2. Effective length −2 is not above 1, GetDeltaMoment
        /// is 0.5 and delta is 2·(2 − 0.5)/2 = 1.5, so tension is 1.5 and compression is −2.5.
        /// </summary>
        private double GetDeltaForce()
        {
            return 2 * (Math.Abs(resultant.GetMoment()) - GetDeltaMoment()) / edgeLength;
        }

        private double GetDeltaMoment()
        {
            return Math.Abs(edgeLength / 4 * resultant.GetForce());
        }

        /// <summary>
        /// ResultantNormalForce passes its own length as edgeLength, so this holds when |M/F| &lt;
        /// edgeLength/4. A force under 1e-6 makes the effective length the full length, which also
        /// counts as single.
        /// </summary>
        private bool IsSingleValue()
        {
            return edgeLength / 2 < resultant.GetEffectiveLength();
        }
    }
}
