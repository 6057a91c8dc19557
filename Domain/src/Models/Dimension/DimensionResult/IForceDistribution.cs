/*
 * Holds a list of piecewise line distributions for each of the X, Y and Z axes. The resultant
 * methods take a sequence of distributions rather than an axis, so the caller decides which list
 * to pass.
 */
using System.Collections.Generic;

namespace Domain.Models.Dimension.DimensionResult;

public interface IForceDistribution
{
    List<ILineDistribution> X { get; set; }
    List<ILineDistribution> Y { get; set; }
    List<ILineDistribution> Z { get; set; }
    int ResultCount();
    /// <summary>
    /// Returns a new sequence built from its argument instead of changing the X, Y or Z lists.
    /// </summary>
    IEnumerable<ILineDistribution> MergeLineDistribution(IEnumerable<ILineDistribution> lineDistribution);
    /// <summary>
    /// Returns nothing, so it can only act on the X, Y and Z lists held by the instance.
    /// </summary>
    void MergeSmallTolerances();
    double GetResultant(IEnumerable<ILineDistribution> lineDistributions);
    double GetResultantBetweenPoints(IEnumerable<ILineDistribution> lineDistributions, double start, double end);
    double GetResultantMoment(IEnumerable<ILineDistribution> lineDistributions);
    double ResultantMomentBetweenPoints(IEnumerable<ILineDistribution> lineDistributions, double start, double end);
    /// <summary>
    /// Compares resultants against another distribution instead of comparing the segments one by
    /// one.
    /// </summary>
    bool IsResultantsEqual(IForceDistribution other);
}
