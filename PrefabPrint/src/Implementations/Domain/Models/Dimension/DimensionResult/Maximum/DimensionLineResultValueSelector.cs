/*
 * Tracks, for one force type and one line index, the smallest, largest and absolutely largest
 * values seen across load combinations. Each value is stored as a GuidValue tagged with its load
 * combination guid, so an extremum can be traced back to the combination that produced it. Two
 * trackers are kept: one for the end values of each line distribution and one for resultants.
 * Results for other line indices are ignored.
 */
using System;
using System.Collections.Generic;
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using Common.Interfaces.Math;
using Common.Math;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Services.Enum;

namespace PrefabPrint.Implementations.Domain.Models.Dimension.DimensionResult.Maximum
{
    public class DimensionLineResultValueSelector : IDimensionLineResultValueSelector
    {
        /// <summary>
        /// Receives each distribution's resultant and, for MomentZ only, an extra value derived
        /// from the ForceY distributions.
        /// </summary>
        private readonly MinMaxGuid resultant = new MinMaxGuid();
        /// <summary>
        /// Receives both end values y1 and y2 of every distribution, so each distribution adds two
        /// entries.
        /// </summary>
        private readonly MinMaxGuid lineDistribution = new MinMaxGuid();
        private readonly ForceType forceType;
        private readonly int lineIndex;


        public DimensionLineResultValueSelector(ForceType forceType, int lineIndex)
        {
            this.forceType = forceType;
            this.lineIndex = lineIndex;
        }

        /// <inheritdoc />
        public IDimensionLineResultValueSelector Add(IDimensionResult toAdd)
        {
            // A mismatched result returns without effect, so AddRange can be given results from
            // several lines.
            if (toAdd.LineIndex != lineIndex)
                return this;
            var lineDistributions = toAdd.GetForceType(forceType);
            foreach (var lineDistribution in lineDistributions)
            {
                this.lineDistribution.Add(new GuidValue(toAdd.LoadCombinationGuid, lineDistribution.y1)).Add(new GuidValue(toAdd.LoadCombinationGuid, lineDistribution.y2));
                resultant.Add(new GuidValue(toAdd.LoadCombinationGuid, lineDistribution.GetResultant()));

            }

            // MomentZ resultants also take a moment derived from the ForceY distributions of the
            // same result: the moment between 0 and Length minus the ForceY resultant times half
            // the length. For example, a ForceY resultant of 10 over Length 4 subtracts 20 from
            // that moment.
            if (forceType == ForceType.MomentZ)
            {
                var momentLineDistributions = toAdd.GetForceType(ForceType.ForceY);
                foreach (var lineDistribution in momentLineDistributions)
                {
                    resultant.Add(new GuidValue(toAdd.LoadCombinationGuid, lineDistribution.GetResultantMomentBetweenPoints(0, toAdd.Length) -
                                                                  lineDistribution.GetResultant() * toAdd.Length / 2));
                }
            }
            return this;
        }

        /// <inheritdoc />
        public IDimensionLineResultValueSelector AddRange(IEnumerable<IDimensionResult> toAdd)
        {
            foreach (var dimensionResult in toAdd)
            {
                Add((dimensionResult));
            }

            return this;
        }

        /// <inheritdoc />
        public int GetLineIndex()
        {
            return lineIndex;
        }

        /// <inheritdoc />
        public IMinMax<GuidValue> MinMaxResultant()
        {
            // Returns the live tracker, so it reflects results added later.
            return resultant;
        }

        /// <inheritdoc />
        public GuidValue Resultant(ExtremumType type)
        {
            // Selects which extremum of the resultant tracker to report; any other ExtremumType
            // throws ArgumentOutOfRangeException.
            switch (type)
            {
                case ExtremumType.MaximumAbsolute:
                    return resultant.GetAbsoluteMaximum();
                case ExtremumType.Maximum:
                    return resultant.GetMaximum();
                case ExtremumType.Minimum:
                    return resultant.GetMinimum();
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }


        /// <inheritdoc />
        public IMinMax<GuidValue> MinMaxLineDistributionValue()
        {
            return lineDistribution;
        }

        /// <inheritdoc />
        public GuidValue LineDistributionValue(ExtremumType type)
        {
            // Same selection as Resultant, but over the end values of the distributions rather
            // than their resultants.
            switch (type)
            {
                case ExtremumType.MaximumAbsolute:
                    return lineDistribution.GetAbsoluteMaximum();
                case ExtremumType.Maximum:
                    return lineDistribution.GetMaximum();
                case ExtremumType.Minimum:
                    return lineDistribution.GetMinimum();
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }


    }
}
