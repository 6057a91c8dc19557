/*
 * Combines bar-to-shell results that share a shell, a load combination and a point into one result
 * per such group. Merge splits the input by shell, MergeLoadCombinations splits each shell's
 * results by load combination, and MergePoints groups those by point and passes each group to
 * AddTogether. AddTogether keeps the first result's data and adds the force and moment of the
 * later results onto a copy of it. Groups come out in the order their shell, load combination and
 * point first appear in the input, and an empty input gives an empty output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.BarShellResult;

namespace PrefabPrint.Services.Reactions
{
    public class BarShellResultMerger
    {


        /// <summary>
        /// Merges results that is on the same shell and have the same load combination.
        /// </summary>
        public IEnumerable<IBarShellResult> Merge(IList<IBarShellResult> results)
        {
            List<IBarShellResult> newResults = new List<IBarShellResult>();
            // Distinct keeps the first-seen order of shell GUIDs, so the output stays grouped by
            // shell in input order.
            foreach (var shellGuid in results.Select(x => x.ShellGuid).Distinct())
            {
                List<IBarShellResult> resultsOnShell = results.Where(x => x.ShellGuid == shellGuid).ToList();
                newResults.AddRange(MergeLoadCombinations(resultsOnShell));
            }

            return newResults;
        }

        private IEnumerable<IBarShellResult> MergeLoadCombinations(IList<IBarShellResult> results)
        {
            List<IBarShellResult> newResult = new List<IBarShellResult>();
            foreach (var loadCombinationGuid in results.Select(x => x.LoadCombinationGuid).Distinct())
            {
                // Each load combination is merged on its own, so results from different
                // combinations are never added together even when they share a point.
                var newResults = MergePoints(results.Where(x=> x.LoadCombinationGuid == loadCombinationGuid).ToList());
                newResult.AddRange(newResults);
            }

            return newResult;
        }

        /// <summary>
        /// Check placements in results. If the same results are sin the same place, merger.
        /// </summary>
        private IEnumerable<IBarShellResult> MergePoints(IList<IBarShellResult> resultsOnShell)
        {
            
            List<IBarShellResult> results = new List<IBarShellResult>();
            // Matching uses Point.Equals rather than a distance tolerance, so two results merge
            // only when their points count as equal.
            var uniquePoints = GetUniquePlacements(resultsOnShell);
            foreach (Point3D uniquePoint in uniquePoints)
            {
                List<IBarShellResult> resultsOnPoint = resultsOnShell.Where(x => x.Point.Equals(uniquePoint)).ToList();
                results.Add(AddTogether(resultsOnPoint));
            }

            return results;
        }

        private IBarShellResult AddTogether(IList<IBarShellResult> results)
        {
            // No caller in this class reaches this with an empty list, because every unique point
            // comes from at least one result.
            if (!results.Any()) return new BarShellResult();
            // The additions go to the copy from DeepCopy rather than to the first input object,
            // which keeps its own force, moment and bar list.
            IBarShellResult newResult = results.First().DeepCopy();
            List<Guid> barGuids = new List<Guid>(); 
            barGuids.AddRange(newResult.BarGuids);   
            // For example, two results at one point with forces (1,0,0) and (2,0,0) and bars a and
            // b give force (3,0,0) and BarGuids [a, b].
            foreach (IBarShellResult barShellResult in results.Skip(1).ToList())
            {
                newResult.Force.Add(barShellResult.Force.GetVector3D());
                newResult.Moment.Add(barShellResult.Moment.GetVector3D());
                barGuids.AddRange(barShellResult.BarGuids);
            }

            newResult.BarGuids = barGuids;
            return newResult;
        }

        private static IEnumerable<Point3D> GetUniquePlacements(IEnumerable<IBarShellResult> results)
        {
            // Uses a list and a linear Exists check instead of a set so that equality goes through
            // Point3D.Equals and first-seen order is kept; the cost grows with the square of the
            // result count.
            List<Point3D> uniquePlacements = new List<Point3D>();
            foreach (IBarShellResult result in results)
            {
                Point3D point = result.Point;
                if (!uniquePlacements.Exists(x => x.Equals(point)))
                {
                    uniquePlacements.Add(point);
                }
            }

            return uniquePlacements;
        }
    }
}
