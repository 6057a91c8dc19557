/*
 * Models a normal force with a moment acting along an element of given length that begins at
 * start. It turns this into tension and compression values and into piecewise-constant force
 * distributions. Tension and compression go through a strategy chosen by SetNormalForceType, which
 * must run before GetTension or GetCompression. That strategy reads this object's force and moment
 * live. GetForceDistribution chooses among three layouts: a pure-moment pair of halves, a single
 * block over the effective length, and a two-half tension/compression layout. It decides first by
 * geometry and then by which layout is less utilized against an edge limit.
 */
using Common.Interfaces.Math;
using Domain.Models.Dimension.DimensionResult;
using PrefabPrint.PlasticOptimization.Utilization.Resultant.NormalForce;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.PlasticOptimization.Utilization.Resultant
{
    public class ResultantNormalForce : INormalForce2D
    {
        #region Members

        private readonly double length;
        private readonly double start;
        /// <summary>
        /// Stays null until SetNormalForceType runs; GetTension and GetCompression dereference it.
        /// </summary>
        private INormalForce2D normalForce;
        private double force;
        private double moment;

        /// <summary>
        /// Used in GetForceDistribution and GetForceOnlyMoment; GetEffectiveLength compares against
        /// the same 1e-6 written inline.
        /// </summary>
        private readonly double tolerance = Math.Pow(10, -6);

        #endregion

        #region Constructor

        public ResultantNormalForce(double length, double start)
        {
            this.length = length;
            this.start = start;
        }

        /// <summary>
        /// Set the type of normal force for the element.
        /// </summary>
        public void SetNormalForceType(bool hasTensionPlasticLimit, bool hasCompressionPlasticLimit)
        {
            // The combined case is tested first so it wins over either single flag; with no flag
            // set, the no-load strategy returns zeros.
            if (hasCompressionPlasticLimit && hasTensionPlasticLimit)
            {
                normalForce = new NormalForceCompressionTensionPlasticLimit(this, length);
                return;
            }

            if (hasCompressionPlasticLimit)
            {
                normalForce = new NormalForceCompressionPlasticLimit(this, length);
                return;
            }

            if (hasTensionPlasticLimit)
            {
                normalForce = new NormalForceTensionPlasticLimit(this, length);
                return;
            }

            normalForce = new NormalForceNoLoad();
        }
        #endregion

        #region IPlasticNormalForce

        /// <summary>
        /// Gets the plastic limit during a tension.
        /// </summary>
        public double GetTension()
        {
            return normalForce.GetTension();
        }

        /// <summary>
        /// Gets the plastic limit during a compression.
        /// </summary>
        public double GetCompression()
        {
            return normalForce.GetCompression();
        }

        #endregion

        #region Methods

        public ResultantNormalForce SetForce(double f)
        {
            force = f;
            return this;
        }

        public ResultantNormalForce SetMoment(double m)
        {
            moment = m;
            return this;
        }

        public double GetForce()
        {
            return force;
        }

        public double GetMoment()
        {
            return moment;
        }

        public double GetEffectiveLength()
        {
            // A force under 1e-6 is treated as pure moment and gets the full length, which also
            // keeps GetEccentricity from being reached with a near-zero divisor.
            if (Math.Abs(force) < Math.Pow(10, -6))
            {
                return length;
            }

            // Example: length 2, F = −10, M = 5 gives eccentricity −0.5 and effective length 2 − 1
            // = 1. Once |e| exceeds length/2, the result is negative.
            return length - 2 * Math.Abs(GetEccentricity());
        }

        /// <summary>
        /// Gets the eccentricity.
        /// </summary>
        /// <returns>the eccentricity.</returns>
        public double GetEccentricity()
        {
            // Has no guard of its own: with a zero force, double division gives an infinity, or
            // NaN when the moment is also zero.
            return moment / force;
        }

        public double GetNormalForcePerMeter()
        {
            // Spreads the force over the effective length, e.g. −10 / 1 = −10 per unit length; a
            // zero effective length gives an infinite value.
            return force / GetEffectiveLength();
        }

        /// <summary>
        /// Result of the normal force distribution and the specified plastic limit.
        /// </summary>
        /// <param name="edgeLimit">Specified edge normal force limit.</param>
        /// <returns>Normal force distribution.</returns>
        public List<ILineDistribution> GetForceDistribution(IEdgeForce3D edgeLimit)
        {
            // No internal force.
            if (Math.Abs(GetForce()) < tolerance)
            {
                // With no force there is no eccentricity, so only the moment couple is laid out.
                return GetForceOnlyMoment();
            }

            double effectiveLength = GetEffectiveLength();
            var singleForceDistribution = GetForceSingleDistribution(effectiveLength);
            // Every branch of GetForceSingleDistribution returns exactly one entry, so First has
            // an element.
            ILineDistribution singleForce = singleForceDistribution.First();
            // If effective length is greater than zero, eccentricity lines are inner in the one-dimensional element.
            if (0 < effectiveLength)
            {
                // One-dimensional load.
                bool yShearNoLoad = Math.Abs(edgeLimit.GetYTension()) < tolerance || Math.Abs(edgeLimit.GetYCompression()) < tolerance;
                // Single distribution covers the whole length.
                bool oneDimensionalLoad = Math.Abs(singleForce.GetLength() - length) < 0.001;
                // A Y tension or compression edge limit of zero, or a single block spanning the
                // full length within 0.001, settles the choice on the single block.
                if (yShearNoLoad || oneDimensionalLoad)
                {
                    return singleForceDistribution;
                }
            }

            var tensionCompressionDistribution = GetForceTensionCompressionDistribution();
            // An eccentricity beyond half the length, i.e. a negative effective length, returns
            // the two-half layout without any utilization comparison.
            if (effectiveLength < -tolerance || length < effectiveLength)
            {
                return tensionCompressionDistribution;
            }

            // Also falls back to the two-half layout when the single block is longer than the
            // element or when x1 or x2 lies below −tolerance.
            if (length < Math.Abs(singleForce.GetLength()) || singleForce.x1 < -tolerance || singleForce.x2 < -tolerance)
            {
                return tensionCompressionDistribution;
            }

            // Plastic material ratio.
            double sigmaCompressionSingle = Math.Abs(Math.Min(((IMinMax<double>)singleForce).GetMinimum(), 0));
            double sigmaTensionSingle = Math.Max(((IMinMax<double>)singleForce).GetMaximum(), 0);

            // A layout's utilization is the worse of two ratios: its largest compression magnitude
            // over GetYCompression, and its largest tension over GetYTension.
            double sigmaSingle = Math.Max(sigmaCompressionSingle / edgeLimit.GetYCompression(), sigmaTensionSingle / edgeLimit.GetYTension());

            double sigmaCompression = Math.Abs(tensionCompressionDistribution.Min(x => Math.Min(((IMinMax<double>)x).GetMinimum(), 0)));
            double sigmaTension = tensionCompressionDistribution.Max(x => Math.Max(x.GetMaximumValue(), 0));

            double value = Math.Max(sigmaCompression / edgeLimit.GetYCompression(), sigmaTension / edgeLimit.GetYTension());

            // Force in center-line utilization is less.
            if (sigmaSingle < value)
            {
                // The single block is chosen only when strictly less utilized; equal ratios keep
                // the two-half layout.
                return singleForceDistribution;
            }
            return tensionCompressionDistribution;
        }

        private List<ILineDistribution> GetForceOnlyMoment()
        {
            if (Math.Abs(moment) < tolerance)
            {
                // No force and no moment gives an empty list.
                return new List<ILineDistribution>();
            }

            // This is a couple of two opposite half-blocks with q = 4M/L². Each half carries qL/2
            // = 2M/L at a lever arm of L/2, which gives back M. Example: L = 2, M = 4 gives q = 4,
            // −4 on the first half and +4 on the second.
            double forceOnlyMoment = moment / length * 2 / length * 2;
            return new List<ILineDistribution>
            {
                new LineDistribution(start, -forceOnlyMoment, start + length / 2, -forceOnlyMoment),
                new LineDistribution(start + length / 2, forceOnlyMoment, start + length, forceOnlyMoment)
            };
        }

        /// <summary>
        /// Example: start 0, length 2, F = −10, M = 5. This is compression with a non-negative
        /// moment, so it gives one block from 0 to 1 at −10 per unit length.
        /// </summary>
        private List<ILineDistribution> GetForceSingleDistribution(double effectiveLength)
        {
            // Each branch covers |effectiveLength| with the force per unit length; for a positive
            // effective length, value times span gives back the force. Compression with a negative
            // moment, or tension with a non-negative moment, places the block at the far end,
            // whose first position is clamped at 0. The other two cases start the block at start.
            double normalForcePerMeter = GetNormalForcePerMeter();

            // Compression.
            if (normalForcePerMeter < 0)
            {
                // Less load on the top side.
                if (moment < 0)
                {
                    return new List<ILineDistribution>
                    {
                        new LineDistribution(Math.Max(start + length - Math.Abs(effectiveLength), 0), normalForcePerMeter,
                            start + length, normalForcePerMeter)
                    };
                }

                // Less load on the bottom side.
                return new List<ILineDistribution>
                {
                    new LineDistribution(start, normalForcePerMeter,
                        start + Math.Abs(effectiveLength), normalForcePerMeter)
                };
            }

            // Tension.
            // Less load on the top side.
            if (moment < 0)
            {
                return new List<ILineDistribution>
                {
                    new LineDistribution(start, normalForcePerMeter,
                        start + Math.Abs(effectiveLength), normalForcePerMeter)
                };
            }

            // Less load on the bottom side.
            return new List<ILineDistribution>
            {
                new LineDistribution(Math.Max(start + length - Math.Abs(effectiveLength), 0), normalForcePerMeter,
                    start + length, normalForcePerMeter)
            };

        }

        private List<ILineDistribution> GetForceTensionCompressionDistribution()
        {
            // The half-block value is linjeForceMomentBOvreEllerNedre = 4(|M| − |F|·L/4)/L². Its
            // value times L/2 equals the delta of NormalForceCompressionTensionPlasticLimit for
            // the same inputs. Example: L = 2, F = −1, M = −2 gives temp 0.5 and value 1.5.
            double temp = Math.Abs(force) * length / 4;
            double linjeForceMomentBOvreEllerNedre = (Math.Abs(moment) - temp) / length * 4 / length;

            // A negative moment puts the higher half first; otherwise the higher half is second. A
            // negative force adds 2F/L to the lower half, and a non-negative force adds it to the
            // higher one, so the two halves always sum to F. Example: with the values above, the
            // halves are 1.5 and −2.5, and (1.5 − 2.5)·1 = −1.
            if (moment < 0)
            {
                if (force < 0)
                {
                    return new List<ILineDistribution>
                    {
                        new LineDistribution(start, linjeForceMomentBOvreEllerNedre, start + length / 2, linjeForceMomentBOvreEllerNedre),
                        new LineDistribution(start + length / 2, force / length * 2 - linjeForceMomentBOvreEllerNedre, start + length, force / length * 2 - linjeForceMomentBOvreEllerNedre)
                    };
                }

                return new List<ILineDistribution>
                {
                    new LineDistribution(start, force / length * 2 + linjeForceMomentBOvreEllerNedre, start + length / 2, force / length * 2 + linjeForceMomentBOvreEllerNedre),
                    new LineDistribution(start + length / 2, -linjeForceMomentBOvreEllerNedre, start + length, -linjeForceMomentBOvreEllerNedre)
                };
            }

            if (force < 0)
            {
                return new List<ILineDistribution>
                {
                    new LineDistribution(start, force / length * 2 - linjeForceMomentBOvreEllerNedre, start + length / 2, force / length * 2 - linjeForceMomentBOvreEllerNedre),
                    new LineDistribution(start + length / 2, linjeForceMomentBOvreEllerNedre, start + length, linjeForceMomentBOvreEllerNedre)
                };
            }

            return new List<ILineDistribution>
            {
                new LineDistribution(start, -linjeForceMomentBOvreEllerNedre, start + length / 2, -linjeForceMomentBOvreEllerNedre),
                new LineDistribution(start + length / 2, force / length * 2 + linjeForceMomentBOvreEllerNedre, start + length, force / length * 2 + linjeForceMomentBOvreEllerNedre)
            };
        }

        #endregion
    }
}
