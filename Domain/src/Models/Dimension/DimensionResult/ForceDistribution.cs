/*
 * Keeps a load distribution as three lists of linear segments, one per axis, and tidies and
 * compares them. MergeSmallTolerances joins touching flat segments of equal value within each
 * list. MergeLineDistribution superimposes overlapping segments: it sorts them, splits the axis at
 * every distinct end point, sums the covering segments on each span, and then joins touching spans
 * that lie on one straight line. IsResultantsEqual compares the three axis totals.
 */
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Math;
using Domain.DataTransferObject.DimensionResult;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.DimensionResult
{
    public class ForceDistribution : IForceDistribution
    {
        public List<ILineDistribution> X { get; set; } = new List<ILineDistribution>();
        public List<ILineDistribution> Y { get; set; } = new List<ILineDistribution>();
        public List<ILineDistribution> Z { get; set; } = new List<ILineDistribution>();

        public ForceDistribution() { }

        /// <summary>
        /// Stores the given lists themselves, so later changes made through either reference are
        /// seen by both.
        /// </summary>
        public ForceDistribution(List<ILineDistribution> x, List<ILineDistribution> y, List<ILineDistribution> z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Each DTO entry becomes a new LineDistribution, whose constructor swaps the ends when
        /// needed so that x1 is not greater than x2.
        /// </summary>
        public ForceDistribution(ForceDistributionDto dto)
        {
            X = new List<ILineDistribution>(dto.X.Select(x => new LineDistribution(x.x1, x.y1, x.x2, x.y2)).ToList());
            Y = new List<ILineDistribution>(dto.Y.Select(x => new LineDistribution(x.x1, x.y1, x.x2, x.y2)).ToList());
            Z = new List<ILineDistribution>(dto.Z.Select(x => new LineDistribution(x.x1, x.y1, x.x2, x.y2)).ToList());
        }

        // This function returns the number of results
        public int ResultCount()
        {
            return X.Count + Y.Count + Z.Count;
        }

        /// <summary>
        /// LineDistribution.ConvertToDto returns the segment itself, so the DTO lists hold the same
        /// objects as this distribution. A segment that is not a LineDistribution throws
        /// InvalidCastException.
        /// </summary>
        public ForceDistributionDto ConvertToDto()
        {
            return new ForceDistributionDto
            {
                X = X.Select(lineDistribution => ((LineDistribution)lineDistribution).ConvertToDto()).ToList(),
                Y = Y.Select(lineDistribution => ((LineDistribution)lineDistribution).ConvertToDto()).ToList(),
                Z = Z.Select(lineDistribution => ((LineDistribution)lineDistribution).ConvertToDto()).ToList(),
            };
        }

        public void MergeSmallTolerances()
        {
            X = MergeSmallTolerancesLineDistributions(X);
            Y = MergeSmallTolerancesLineDistributions(Y);
            Z = MergeSmallTolerancesLineDistributions(Z);
        }

        /// <summary>
        /// Walks neighbouring pairs and joins a pair when the first ends within 1e-4 of where the
        /// next starts and both are flat at the same value to three decimals. Example: [0,1] at 5,
        /// [1,2] at 5 and [2,3] at 7 give [0,2] at 5 and [2,3] at 7. A list with fewer than two
        /// entries comes back as the same instance.
        /// </summary>
        private static List<ILineDistribution> MergeSmallTolerancesLineDistributions(List<ILineDistribution> original)
        {
            if (original.Count < 2)
            {
                return original;
            }

            // The first entry is the original object, not a copy, so extending it below also
            // changes the original list's first segment. Later entries are new copies.
            var newDistribution = new List<ILineDistribution> { original.First() };
            var newAdded = true;

            for (var i = 0; i < original.Count - 1; i++)
            {
                // The test compares original[i], not the merged entry, with the next segment, so a
                // chain of equal flat pieces is joined one step at a time.
                if (Math.Abs(original[i].x2 - original[i + 1].x1) < Math.Pow(10, -4) && original[i].IsAllLoadValuesEqual(original[i + 1], 3))
                {
                    // newAdded is true when the last entry already ends at original[i], so only
                    // its end is moved. Otherwise the last entry is a copy of original[i], and it
                    // is replaced by one that spans both.
                    if (newAdded)
                    {
                        newDistribution[newDistribution.Count - 1].x2 = original[i + 1].x2;
                    }
                    else
                    {
                        newDistribution.RemoveAt(newDistribution.Count - 1);
                        newDistribution.Add(new LineDistribution(original[i].x1, original[i].y1, original[i + 1].x2, original[i + 1].y2));
                    }

                    newAdded = true;
                }
                else
                {
                    newAdded = false;
                    newDistribution.Add(new LineDistribution(original[i + 1].x1, original[i + 1].y1, original[i + 1].x2, original[i + 1].y2));
                }
            }

            return newDistribution;
        }

        /// <summary>
        /// Example: [0,2] at 1 and [1,3] at 1 become [0,1] at 1, [1,2] at 2 and [2,3] at 1. The
        /// sort by x1 must come first, because MergeLoadValues stops scanning at the first segment
        /// that starts after a span.
        /// </summary>
        public IEnumerable<ILineDistribution> MergeLineDistribution(IEnumerable<ILineDistribution> lineDistribution)
        {
            var ordered = lineDistribution.OrderBy(x => x.x1).ThenBy(x => x.x2).ToList();
            var orderedPoints = GetUniquePointsOrdered(ordered);
            return ForcesOnSameLine(MergeLoadValues(orderedPoints, ordered));
        }

        private static IList<double> GetUniquePointsOrdered(IEnumerable<ILineDistribution> orderedLineDistributionList)
        {
            var unique = new HashSet<double>();

            foreach (var lineDistribution in orderedLineDistributionList)
            {
                // Points are rounded to six decimals so that near-equal ends give one split point.
                // The segment ends themselves stay unrounded, and the 1e-6 slack in
                // MergeLoadValues absorbs the difference.
                unique.Add(lineDistribution.x1.Round(6));
                unique.Add(lineDistribution.x2.Round(6));
            }

            return unique.OrderBy(x => x).ToList();
        }

        /// <summary>
        /// For each span between neighbouring points, sums the values at the span's ends of every
        /// segment that covers the span. Spans whose summed values both stay within 1e-3 of zero are left out, which
        /// can leave gaps.
        /// </summary>
        private static IList<ILineDistribution> MergeLoadValues(IList<double> orderedPoints, IList<ILineDistribution> orderedList)
        {
            var mergedResult = new List<ILineDistribution>();
            for (var i = 0; i < orderedPoints.Count - 1; i++)
            {
                var point1 = orderedPoints[i];
                var point2 = orderedPoints[i + 1];
                var value1 = 0.0;
                var value2 = 0.0;

                foreach (var small in orderedList)
                {
                    // The list is sorted by x1, so once a segment starts past this span, no later
                    // one can cover it.
                    if (point1 + Math.Pow(10, -6) < small.x1)
                    {
                        break;
                    }

                    if (small.x1 < point1 + Math.Pow(10, -6) &&
                        point2 < small.x2 + Math.Pow(10, -6))
                    {
                        value1 += small.y1 + (small.y2 - small.y1) * (point1 - small.x1) / (small.x2 - small.x1);
                        value2 += small.y1 + (small.y2 - small.y1) * (point2 - small.x1) / (small.x2 - small.x1);
                    }
                }

                if (Math.Abs(value1) > Math.Pow(10, -3) ||
                    Math.Abs(value2) > Math.Pow(10, -3))
                {
                    mergedResult.Add(new LineDistribution { x1 = point1, x2 = point2, y1 = value1, y2 = value2 });
                }
            }
            return mergedResult;
        }

        public double GetResultant(IEnumerable<ILineDistribution> lineDistributions)
        {
            return lineDistributions.Sum(lineDistribution => lineDistribution.GetResultant());
        }

        public double GetResultantBetweenPoints(IEnumerable<ILineDistribution> lineDistributions, double start, double end)
        {
            return lineDistributions.Sum(lineDistribution => lineDistribution.GetResultantBetweenPoints(start, end));
        }

        public double GetResultantMoment(IEnumerable<ILineDistribution> lineDistributions)
        {
            return lineDistributions.Sum(lineDistribution => lineDistribution.GetResultantMoment());
        }

        public double ResultantMomentBetweenPoints(IEnumerable<ILineDistribution> lineDistributions, double start, double end)
        {
            return lineDistributions.Sum(lineDistribution => lineDistribution.GetResultantMomentBetweenPoints(start, end));
        }

        /// <summary>
        /// Only the total per axis is compared, with an absolute tolerance of 0.5, so distributions
        /// of different shape but equal totals count as equal. A null other gives false.
        /// </summary>
        public bool IsResultantsEqual(IForceDistribution other)
        {
            if (other == null) return false;

            if (Math.Abs(GetResultant(X) - GetResultant(other.X)) > 0.5) return false;
            if (Math.Abs(GetResultant(Y) - GetResultant(other.Y)) > 0.5) return false;
            return !(Math.Abs(GetResultant(Z) - GetResultant(other.Z)) > 0.5);
        }

        /// <summary>
        /// Changes the given list and its segments in place. Two neighbours are joined when they
        /// meet in both position and value within 1e-6 and are parallel. The i-- makes the
        /// lengthened segment be tested against its new neighbour. The casts need each segment to
        /// implement IDirection&lt;Point2D&gt;.
        /// </summary>
        private static IEnumerable<ILineDistribution> ForcesOnSameLine(IList<ILineDistribution> orderedResults)
        {
            for (var i = 0; i < orderedResults.Count - 1; i++)
            {
                if (Math.Abs(orderedResults[i].x2 - orderedResults[i + 1].x1) < Math.Pow(10, -6) &&
                    Math.Abs(orderedResults[i].y2 - orderedResults[i + 1].y1) < Math.Pow(10, -6) &&
                    ((IDirection<Point2D>)orderedResults[i]).IsParallel((IDirection<Point2D>)orderedResults[i + 1]))
                {
                    orderedResults[i].x2 = orderedResults[i + 1].x2;
                    orderedResults[i].y2 = orderedResults[i + 1].y2;
                    orderedResults.RemoveAt(i + 1);
                    i--;
                }
            }

            return orderedResults;
        }
    }
}
