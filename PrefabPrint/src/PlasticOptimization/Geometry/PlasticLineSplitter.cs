/*
 * Decides whether a plastic line or shell edge must be split, and at which points, based on the
 * other shells and line supports that overlap it. Distances from the segment's first point are
 * gathered in a set seeded with 0 and the full length. OtherShellEdges adds the ends of
 * overlapping edges of nearby shells and records whether their shells share this shell's
 * direction; Supports then uses that flag when deciding whether to skip a support. Distances
 * closer than 0.001 are merged, and split points are produced only if more than two remain, so
 * ShallEdgeBeSplit must run before GetPointsToSplitItInto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using PrefabPrint.PlasticOptimization.Elements;

namespace PrefabPrint.PlasticOptimization.Geometry
{
    public class PlasticLineSplitter
    {
        private readonly IList<PlasticLineSupport> supports;
        private readonly LineSegment3D lineSegment;
        private readonly PlasticShellElement shellElement;
        private readonly List<PlasticShellElement> intersectingShells;
        private readonly HashSet<double> allIntersections;
        private IList<Point3D> intersectingPoints;
        private readonly bool isSupport;

        /// <summary>
        /// Same direction is true if self connections are of the same direction
        /// </summary>
        private bool sameDirection = true;

        public PlasticLineSplitter(
            PlasticLine line,
            IEnumerable<PlasticShellElement> otherElements,
            IList<PlasticLineSupport> supports)
        {
            lineSegment = line.Get3DLineSegment();
            // The set drops exact duplicate distances; near duplicates are merged later by
            // GetUniqueIntersectionsWithShortSizes.
            allIntersections = new HashSet<double>
                { 0, line.GetLength() };

            isSupport = line.IsSupport();
            this.supports = supports;
            // Only shells whose bounding box touches the segment are kept as candidates.
            intersectingShells = otherElements
                .Where(x => x.IsBoxIntersecting(lineSegment)).ToList();
        }

        public PlasticLineSplitter(
            PlasticEdge edge,
            IEnumerable<PlasticShellElement> otherElements,
            IList<PlasticLineSupport> supports)
        {
            lineSegment = edge.Get3DLineSegment();
            allIntersections = new HashSet<double>
                { 0, edge.GetLength() };


            shellElement = edge.GetShellElement();
            isSupport = edge.IsSupport();

            this.supports = supports;
            intersectingShells = otherElements
                .Where(x => x.IsBoxIntersecting(lineSegment)).ToList();
        }
        public bool ShallEdgeBeSplit()
        {
            // With no nearby shell there is nothing to split against, unless this is a non-support
            // line and supports exist.
            if (!IsConnectedToAnything()) return false;
            OtherShellEdges();
            Supports();
            var distinctAllIntersections = GetUniqueIntersectionsWithShortSizes();
            // Only the two ends survived merging, so the segment stays whole and no points are
            // stored.
            if (distinctAllIntersections.Count == 2)
            {
                return false;
            }

            intersectingPoints = lineSegment.GetPointFromScalars(distinctAllIntersections);

            return true;
        }
        private bool IsConnectedToAnything()
        {
            if (intersectingShells.Any()) return true;

            if (isSupport) return false;

            if (!supports.Any()) return false;

            return true;
        }
        public IList<Point3D> GetPointsToSplitItInto()
        {
            return intersectingPoints;
        }
        private void OtherShellEdges()
        {
            foreach (var intersectingShell in intersectingShells)
            {
                foreach (var edge in intersectingShell.GetEdges()
                    .GetIntersectingBox3D(lineSegment.GetBoundingBox3D()))
                {

                    // Skips the edge that is identical to this segment.
                    if (edge.Get3DLineSegment().Equals(lineSegment))
                    {
                        continue;
                    }

                    var parallelIntersection = edge.Get3DLineSegment()
                        .GetParallelIntersections(lineSegment);

                    // Only results with exactly two points, the ends of a shared stretch, are
                    // used; a single touching point adds nothing.
                    if (parallelIntersection.Count != 2)
                    {
                        continue;
                    }

                    // For a non-support edge, a single neighbouring shell whose forward vector is
                    // not parallel to this shell's clears sameDirection for the rest of the run.
                    if (!isSupport &&
                        !intersectingShell.GetShell().Element.Quaternion.GetForwardVector()
                            .IsParallel(shellElement.GetShell().Element.Quaternion.GetForwardVector()))
                    {
                        sameDirection = false;
                    }

                    // Adds both overlap ends as distances from Point1, e.g. with Point1 at
                    // (0,0,0), overlap ends (1,0,0) and (2.5,0,0) add 1 and 2.5.
                    allIntersections.Add(new Point3D(lineSegment.Point1, parallelIntersection.First()).GetLength());
                    allIntersections.Add(new Point3D(lineSegment.Point1, parallelIntersection.Last()).GetLength());
                }
            }
        }

        private void Supports()
        {

            foreach (var support in supports)
            {
                var parallelIntersection = support.Get3DLineSegment().GetParallelIntersections(lineSegment);

                if (parallelIntersection.Count != 2)
                {
                    continue;
                }

                // A count still at 2 means no shell edge added a distance, so the skip can apply
                // whatever sameDirection holds. The 0.1 thresholds are checked against shear, Y
                // tension and Y compression of the support's edge limit.
                if (!isSupport &&
                    (allIntersections.Count == 2 || sameDirection) &&
                    support.GetPlasticEdgeLimit().GetShear() < 0.1 &&
                    support.GetPlasticEdgeLimit().GetYTension() < 0.1 &&
                    support.GetPlasticEdgeLimit().GetYCompression() < 0.1 &&

                    support.Resultant.GetUnitForceZ().IsParallel(shellElement.GetShell().Element.Quaternion.GetForwardVector()))
                {
                    //We shall not split edge if support is same direction with negligible shear and in-plane capacity.
                    //The other edge will not be split and we want to keep it as one (single bending) edge to catch the most IIa cases.
                    continue;
                }

                allIntersections.Add(new Point3D(lineSegment.Point1, parallelIntersection.First()).GetLength());
                allIntersections.Add(new Point3D(lineSegment.Point1, parallelIntersection.Last()).GetLength());
            }

        }

        /// <summary>
        /// Removes short sizes as it causes problems with products with same intersections.
        /// In this method we remove other points until the next point is an acceptable segment length of 0.001 m
        /// In the end we make sure end point is the same as the original point.
        /// </summary>
        /// <returns></returns>
        private IList<double> GetUniqueIntersectionsWithShortSizes()
        {
            var allIntersectionList = allIntersections
                .OrderBy(x => x).ToList();
            int count = 0;
            var noShortSizes = new List<double> { 0 };
            // Where is evaluated lazily, so each test compares against the most recently kept
            // value. E.g. sorted 0, 0.0005, 1.2, 1.2008, 3 keeps 0, 1.2 and 3, and the initial 0
            // is skipped because it is not beyond itself.
            foreach (var allIntersection in allIntersectionList
                         .Where(allIntersection => 0.001 < allIntersection - noShortSizes[count]))
            {
                noShortSizes.Add(allIntersection);
                count++;
            }

            //Check if last is almost equal to the original end point.
            if (Math.Abs(noShortSizes[count] - allIntersectionList.Last()) >
                Math.Pow(10, -9))
            {
                // When the true end was dropped for being too close to the last kept value, it
                // replaces that value so the list still ends at the full length. E.g. 0, 2.9995, 3
                // becomes 0, 3, and the edge is not split.
                noShortSizes[count] = allIntersectionList.Last();
            }

            return noShortSizes;
        }
    }
}
