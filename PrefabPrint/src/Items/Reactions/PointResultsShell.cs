/*
 * Holds one point's force and moment result on a shell, together with the bars joined at that
 * point, and can merge many such results. Merge groups results by shell Guid,
 * MergeLoadCombinations splits each group by load combination, MergePoints splits again by force
 * placement, and AddTogether sums each final group into one new result. The merge methods only use
 * their argument and not the instance's own data, so any instance can call them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.PointConnections;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace PrefabPrint.Items.Reactions
{
    public class PointResultsShell
    {
        public IPointLoad Force { get; set; } = new PointLoad();

        public IPointLoad Moment { get; set; } = new PointLoad();

        public List<IElementDefinition<IBarLocationMark>> Bars { get; set; } = new List<IElementDefinition<IBarLocationMark>>();

        /// <summary>
        /// Merge and GetStoreyGuid read Shell.Element, so a null Shell makes them throw.
        /// </summary>
        public IElementDefinition<IElementMark> Shell { get; set; }

        public IEnumerable<string> GetConnectedBarNames()
        {
            return Bars.Select(x => x.Element.Name);
        }
        
        public Guid LoadCombinationGuid { get; set; }

        public Guid GetStoreyGuid()
        {
            return Shell.Element.Storey;
        }

        /// <summary>
        /// Returns each distinct force placement in order of first appearance, compared with
        /// Point3D.Equals; this is a linear scan per item, so the cost grows with the square of the
        /// input size.
        /// </summary>
        public IEnumerable<Point3D> GetUniquePlacements(IEnumerable<PointResultsShell> results)
        {
            var list = new List<Point3D>();
            foreach (var pointResultsShell in results)
            {
                var point = pointResultsShell.Force.Placement;
                if (!list.Exists(x => x.Equals(point)))
                {
                    list.Add(point);
                }
            }
            return list;
        }

        /// <summary>
        /// Output order follows the first appearance of each shell Guid, then of each load
        /// combination, then of each placement.
        /// </summary>
        public IEnumerable<PointResultsShell> Merge(IList<PointResultsShell> results)
        {
            var list = new List<PointResultsShell>();
            foreach (var shellGuid in results.Select(x => x.Shell.Element.Guid).Distinct())
            {
                var pointResultsOnShell = results.Where(x => x.Shell.Element.Guid == shellGuid).ToList();
                list.AddRange(MergeLoadCombinations(pointResultsOnShell));
            }
            return list;
        }

        public IEnumerable<PointResultsShell> MergeLoadCombinations(IList<PointResultsShell> results)
        {
            var list = new List<PointResultsShell>();
            foreach (var loadCombinationGuid in results.Select(x => x.LoadCombinationGuid).Distinct())
            {
                var pointResultsOnShell = results.Where(x => x.LoadCombinationGuid == loadCombinationGuid).ToList();
                var points = MergePoints(pointResultsOnShell);
                list.AddRange(points);
            }
            return list;
        }

        /// <summary>
        /// Grouping uses only Force.Placement; a result whose Moment sits elsewhere still merges
        /// with the Force placement's group.
        /// </summary>
        private IEnumerable<PointResultsShell> MergePoints(IList<PointResultsShell> resultsOnShell)
        {
            var list = new List<PointResultsShell>();
            foreach (var uniquePoint in GetUniquePlacements(resultsOnShell))
            {
                var resultsOnPoints = resultsOnShell.Where(x => x.Force.Placement.Equals(uniquePoint)).ToList();
                list.Add(AddTogether(resultsOnPoints));
            }
            return list;
        }

        /// <summary>
        /// On an empty list the returned result has a null Shell, an empty Guid and the default
        /// loads.
        /// </summary>
        private PointResultsShell AddTogether(IList<PointResultsShell> results)
        {
            var pointResultsShell = new PointResultsShell();
            if (!results.Any())
            {
                return pointResultsShell;
            }
            var first = results.First();
            pointResultsShell.Shell = first.Shell;
            pointResultsShell.LoadCombinationGuid = first.LoadCombinationGuid;
            // Both vectors accumulate across the group, e.g. forces (1,0,0) and (0,2,0) give
            // (1,2,0).
            var forceVector = new Point3D();
            var momentVector = new Point3D();
            foreach (var pointResultsShell1 in results)
            {
                forceVector.Add(pointResultsShell1.Force.GetResultantVector());
                momentVector.Add(pointResultsShell1.Moment.GetResultantVector());
                // Bar lists are concatenated, so a bar present in two inputs appears twice.
                pointResultsShell.Bars.AddRange(pointResultsShell1.Bars);
            }
            // Force and Moment are new PointLoads, so their placement is copied from the first
            // input.
            pointResultsShell.Force.Placement = first.Force.Placement;
            pointResultsShell.Moment.Placement = first.Moment.Placement;
            // SetForce turns each summed vector back into the load's magnitude and direction.
            pointResultsShell.Force.SetForce(forceVector);
            pointResultsShell.Moment.SetForce(momentVector);
            return pointResultsShell;
        }
    }
}
