/*
 * Pairs normal and shear reaction loads on element edges into combined reaction segments for an
 * edge-connection table, with all the work done in the constructor. First, each normal load is
 * matched with a detached-tension shear load at the same location whose edge connections are
 * equal. Unmatched normal loads are then grouped along connected line segments by their first edge
 * connection and joined with overlapping detached-tension shear loads that have no shear limit.
 * Any detached-tension shear load still left gets a synthesized normal load. Afterwards
 * GetCombinedForces returns the segments and GetShearForces returns the shear loads that are not
 * detached tension; the private lists are changed in this fixed order, so the steps depend on each
 * other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Domain.Rotation2D.Reactions;
using MoreLinq.Extensions;

namespace PrefabPrint.Print.Tables.EdgeConnections
{
    public class CombinedLoad
    {
        /// <summary>
        /// Decimal count used for location equality and for the shear-segment overlap test; the
        /// normal-force search uses the default tolerance instead.
        /// </summary>
        private readonly int decimalTolerance;
        /// <summary>
        /// Normal loads not paired in the first pass; CombineMultipleLineLoad drains this list
        /// until it is empty.
        /// </summary>
        private readonly List<ReactionNormalLoad2D> normalToAxisForces = new();
        /// <summary>
        /// Shear loads of positive length; after construction only those that are not detached
        /// tension remain here.
        /// </summary>
        private readonly List<ReactionShearLoad2D> shearForces;
        /// <summary>
        /// Shear loads already paired by location; they are taken out of shearForces only after
        /// every normal load has been tried.
        /// </summary>
        private readonly List<ReactionShearLoad2D> shearForcesCombinedWithNormalForce = new();
        private readonly List<ReactionSegment2D> combinedNormalAndShearForces = new();

        public CombinedLoad(
            IEnumerable<ReactionNormalLoad2D> inputNormalToAxisForces,
            IEnumerable<ReactionShearLoad2D> inputShearForces, int decimalTolerance)
        {
            this.decimalTolerance = decimalTolerance;
            // Zero-length shear loads are discarded here, while the next line keeps normal loads
            // of length zero: such a point load can still pair by location, and if it does not,
            // CombineMultipleLineLoad drops it as shorter than 1e-6.
            shearForces = inputShearForces.Where(x => 0 < x.GetLength()).ToList();
            foreach (ReactionNormalLoad2D normalForce in inputNormalToAxisForces.Where(x => 0 <= x.GetLength()))
            {
                if (!CombineNormalWithShearForce(normalForce))
                {
                    normalToAxisForces.Add(normalForce);
                }
            }

            // This runs only after the loop, so during the loop a shear load that is already
            // paired is still a candidate for later normal loads.
            shearForces = shearForces.Except(shearForcesCombinedWithNormalForce).ToList();
            combinedNormalAndShearForces.AddRange(CombineMultipleLineLoad());
            // This must run before the filter below, which drops every detached-tension shear
            // load; the ones still left at this point would otherwise get no segment.
            DetachedShearReactionNoNormalLoad();
            shearForces = shearForces.Where(x => !x.IsDetachedTension()).ToList();
        }

        private bool CombineNormalWithShearForce(ReactionNormalLoad2D normalForce)
        {
            // Returns on the first match, so a normal load is paired with at most one shear load.
            foreach (ReactionShearLoad2D shearForce in shearForces.Where(shearForce =>
                shearForce.IsDetachedTension() && normalForce.Location.Equals(shearForce.Location, decimalTolerance) &&
                shearForce.ReactionsIsEqual(normalForce.EdgeConnections)))
            {
                combinedNormalAndShearForces.Add(new ReactionSegment2D(normalForce, shearForce));
                shearForcesCombinedWithNormalForce.Add(shearForce);
                return true;
            }

            return false;
        }

        public IEnumerable<ReactionSegment2D> GetCombinedForces()
        {
            return combinedNormalAndShearForces;
        }

        public IEnumerable<ReactionShearLoad2D> GetShearForces()
        {
            return shearForces;
        }

        private IEnumerable<ReactionSegment2D> CombineMultipleLineLoad()
        {
            List<ReactionSegment2D> lineLoads = new();
            // The loop can only end because JoinForcesOnLineSegment removes the normal loads it
            // finds on the joined segment from normalToAxisForces.
            while (0 < normalToAxisForces.Count)
            {
                ReactionNormalLoad2D normalForceFirst = normalToAxisForces.First();
                // For example, an unpaired point normal load of length 0 is removed here without
                // producing any segment.
                if (normalForceFirst.GetLineSegment().GetLength() < Math.Pow(10, -6))
                {
                    normalToAxisForces.Remove(normalForceFirst);
                    continue;
                }
                
                LineSegment2D lineSegment = GetLineSegmentForConnectedNormalForces(normalForceFirst);
                // Loads are gathered for the element of the first edge connection of the first
                // remaining normal load.
                lineLoads.AddRange(JoinForcesOnLineSegment(lineSegment,
                    normalForceFirst.EdgeConnections[0].GetElementGuid()));
            }

            return lineLoads;
        }

        private void DetachedShearReactionNoNormalLoad()
        {
            foreach (ReactionShearLoad2D shearForce in shearForces.Where(x => x.IsDetachedTension()))
            {
                // The synthesized normal load copies the load combination, location and edge
                // connections of the shear load, so the segment has both parts.
                combinedNormalAndShearForces.Add(new ReactionSegment2D(
                    new ReactionNormalLoad2D(shearForce.LoadCombinationGuid, shearForce.Location, shearForce.EdgeConnections),
                    shearForce));
            }
        }

        private IEnumerable<ReactionSegment2D> JoinForcesOnLineSegment(LineSegment2D lineSegment2DSegmentToFindLoadOn,
            Guid elementGuid)
        {
            List<ReactionNormalLoad2D> normalForcesOnSegment =
                GetNormalForcesOnLineSegment(lineSegment2DSegmentToFindLoadOn, elementGuid);

            //remove from combinedList
            foreach (ReactionNormalLoad2D normalForceOnSegment in normalForcesOnSegment)
            {
                normalToAxisForces.Remove(normalForceOnSegment);
            }

            List<ReactionShearLoad2D> shearForceOnSegment =
                GetShearForceOnLineSegment(lineSegment2DSegmentToFindLoadOn).ToList();
            foreach (ReactionShearLoad2D shearForce in shearForceOnSegment)
            {
                shearForces.Remove(shearForce);
            }

            // When no shear load lies on the segment, or its edge connections differ from those of
            // the first normal load, each normal load becomes a segment on its own; the shear
            // loads removed above are not added back in this case.
            if (shearForceOnSegment.Count < 1 ||
                !normalForcesOnSegment[0].ReactionsIsEqual(shearForceOnSegment.First()
                    .EdgeConnections))
            {
                return normalForcesOnSegment.Select(normalForce => new ReactionSegment2D(normalForce));
            }

            List<ReactionSegment2D> combinedForces = new();
            foreach (var normalForce in normalForcesOnSegment)
            {
                // This overlap test uses 2 decimals, not decimalTolerance.
                var shearForce = shearForceOnSegment.FirstOrDefault(x =>
                    x.GetLineSegment().IsMoreThanSinglePointIntersecting(normalForce.GetLineSegment(), 2));

                // A shear load that reaches outside the joined segment goes back into shearForces
                // and the normal load is emitted alone, so the shear load is still listed
                // separately.
                if (shearForce != null &&
                    !lineSegment2DSegmentToFindLoadOn.IsInsideBox(shearForce.GetLineSegment()))
                {
                    if (!shearForces.Contains(shearForce))
                    {
                        shearForces.Add(shearForce);
                    }

                    combinedForces.Add(new ReactionSegment2D(normalForce));
                    continue;
                }

                // Each segment gets its own deep copy because one shear load can overlap several
                // normal loads; a null shear load yields a segment with only the normal load.
                combinedForces.Add(new ReactionSegment2D(normalForce, shearForce?.DeepCopy()));
            }

            return combinedForces;
        }

        private List<ReactionNormalLoad2D> GetNormalForcesOnLineSegment(
            LineSegment2D lineSegment2DSegmentToFindLoadOn, Guid elementGuid)
        {
            IEnumerable<ReactionNormalLoad2D> normalForcesOnElement =
                normalToAxisForces.Where(x => x.EdgeConnections[0].GetElementGuid() == elementGuid);

            List<ReactionNormalLoad2D> normalForcesOnSegment = new();
            foreach (ReactionNormalLoad2D normalForceOnElement in normalForcesOnElement)
            {
                // Only collinear overlaps count here, not crossings at an angle.
                if (lineSegment2DSegmentToFindLoadOn.IsIntersecting(normalForceOnElement.GetLineSegment())
                    .OnlyParallelIntersections().ToleranceDefault())
                {
                    normalForcesOnSegment.Add(normalForceOnElement);
                }
            }

            return normalForcesOnSegment;
        }

        private IEnumerable<ReactionShearLoad2D> GetShearForceOnLineSegment(
            LineSegment2D lineSegment2DSegmentToFindLoadOn)
        {
            // Shear loads that have a shear limit are excluded, so they stay in shearForces.
            return shearForces.Where(x =>
                x.IsDetachedTension() && !x.HasShearLimit() &&
                x.GetLineSegment().IsMoreThanSinglePointIntersecting(lineSegment2DSegmentToFindLoadOn, decimalTolerance));
        }

        private LineSegment2D GetLineSegmentForConnectedNormalForces(ReactionNormalLoad2D normalForce)
        {
            LineSegment2D normalForceLineSegment = normalForce.GetLineSegment();
            List<LineSegment2D> connectedLineSegments = new();
            foreach (var loopNormalForce in normalToAxisForces)
            {
                if (!loopNormalForce.EdgeConnections[0].Equals(normalForce.EdgeConnections[0]))
                {
                    continue;
                }

                connectedLineSegments.Add(loopNormalForce.GetLineSegment());
            }

            // The list also contains the segment of normalForce itself, because it matches its own
            // first edge connection.
            return normalForceLineSegment.ConnectLineSegments(connectedLineSegments, 6);
        }
    }
}
