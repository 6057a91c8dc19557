/*
 * Post-processes the solved edge resultants on detached shell edges so that the ForceX carried
 * along one edge line is spread in proportion to each edge's shear capacity. The constructor picks
 * the detach edges once for the given load combination. OptimizeDetachEdges then walks each
 * distinct line and handles two groups: edges resting only on strong supports, and edges joined to
 * exactly one edge of a parallel shell. In both cases the group's summed ForceX is kept but
 * re-shared, and the resultants of the attached supports or connected edges are overwritten to
 * match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.LoadCombination;
using PrefabPrint.PlasticOptimization.Elements;

namespace PrefabPrint.PlasticOptimization.Utilization.Detach
{
    public class DetachOptimization
    {
        private readonly ILoadCombination loadCombination;
        /// <summary>
        /// Connected edges count as partners only when their shell's normal is parallel to this
        /// normal.
        /// </summary>
        private readonly Point3D shellNormalVector;
        private readonly List<Line3D> uniqueDetachEdgeLines;
        private readonly List<PlasticEdge> detachEdges;

        public DetachOptimization(ILoadCombination loadCombination, PlasticShellElement shellElement)
        {
            this.loadCombination = loadCombination;
            shellNormalVector = shellElement.GetPlane().NormalVector3D;
            // Detach edges are those flagged as detached in tension Y whose shear limit for this
            // combination does not come from an edge connection.
            detachEdges = shellElement.GetEdges().Where(x => x.PlasticEdgeLimits.IsDetachedTensionY() && !x.PlasticEdgeLimits.GetPlasticLimitForLoadCombination(loadCombination).IsShearLimitFromEdgeConnection()).ToList();
            // Edges are grouped by distinct line, so collinear pieces are balanced together.
            uniqueDetachEdgeLines = detachEdges.GetUniqueLines().ToList();
        }

        public void OptimizeDetachEdges()
        {
            foreach (Line3D line in uniqueDetachEdgeLines)
            {
                List<PlasticEdge> edgesOnLine = detachEdges.GetOnLine(line).ToList();
                // The support group holds edges with no parallel-shell partner and at least one
                // support whose shear exceeds 100000.
                List<PlasticEdge> onlyConnectedToSupports =
                    edgesOnLine.Where(x => x.ConnectedTo.Any(plasticEdge => plasticEdge.GetShellElement().GetPlane().NormalVector3D.IsParallel(shellNormalVector)) == false && x.ConnectedSupports.Any(y => Math.Pow(10, 5) < y.GetPlasticEdgeLimit().GetShear())).ToList();
                OptimizeDetachedEdgesConnectedToSupports(onlyConnectedToSupports);

                // The edge group holds edges with exactly one parallel-shell partner, no supports,
                // and a detach shear limit no greater than the plastic shear plus 0.001.
                List<PlasticEdge> detachedEdgesConnectedToEdge = edgesOnLine.Where(x => x.ConnectedTo.Count(connectedTo => connectedTo.GetShellElement().GetPlane().NormalVector3D.IsParallel(shellNormalVector)) == 1 &&
                                                                                         x.ConnectedSupports.Any() == false && x.PlasticEdgeLimits.GetDetachConnectedEdgeShearLimit(loadCombination) <= x.PlasticEdgeLimits.GetPlasticLimitForLoadCombination(loadCombination).GetShear() + Math.Pow(10,-3)).ToList();
                OptimizeDetachedEdgesConnectedToEdge(detachedEdgesConnectedToEdge);
            }
        }
        
        private void OptimizeDetachedEdgesConnectedToSupports(IReadOnlyCollection<PlasticEdge> onlyConnectedToSupports)
        {
            double sumOfShearLimits = 0;
            double sumOfFY = 0;
            foreach (PlasticEdge detachEdge in onlyConnectedToSupports)
            {
                sumOfShearLimits += detachEdge.PlasticEdgeLimits.GetDetachSupportEdgeShearLimit(loadCombination);
                sumOfFY += detachEdge.Resultant.GetForceX();
            }

            // A total ForceX below 0.01 in magnitude leaves every resultant unchanged.
            if (Math.Abs(sumOfFY) < 0.01)
            {
                return;
            }
            
            // Each edge gets its limit times total/sumLimits, so the group total is kept. For
            // example, limits 2 and 6 with ForceX 4 and 0 give a ratio of 0.5 and new values 1 and
            // 3.
            double optimizeValue = sumOfFY / sumOfShearLimits;
            foreach (PlasticEdge detachEdge in onlyConnectedToSupports)
            {
                double edgeOptimizeValue =
                    detachEdge.PlasticEdgeLimits.GetDetachSupportEdgeShearLimit(loadCombination) *
                    optimizeValue;
                detachEdge.Resultant.SetForceX(edgeOptimizeValue);
                
                // The edge's new value is split over its supports in proportion to |shear|. With
                // shears 1 and 3 and an edge value of 4, dirX is 1 and the supports get -1·dot and
                // -3·dot.
                double sumOfSupportXTensions =
                    detachEdge.ConnectedSupports.Sum(edgeConnectedSupport =>
                        Math.Abs(edgeConnectedSupport.GetPlasticEdgeLimit().GetShear()));
                double dirX = (edgeOptimizeValue) / sumOfSupportXTensions;
                foreach (PlasticLineSupport edgeConnectedSupport in detachEdge.ConnectedSupports)
                {
                    // dot scales and signs each support's share by how the support's direction
                    // lines up with the edge's direction.
                    double dot = edgeConnectedSupport.Get3DDirection().DotProduct(detachEdge.Get3DDirection());
                    edgeConnectedSupport.Resultant.SetForceX(dot * -Math.Abs(edgeConnectedSupport.GetPlasticEdgeLimit().GetShear()) * dirX);
                }
            }
        }

        private void OptimizeDetachedEdgesConnectedToEdge(ICollection<PlasticEdge> connectedToEdge)
        {
            // A single edge has nothing to share with, so groups of fewer than two are skipped.
            if (connectedToEdge.Count < 2)
            {
                return;
            }

            foreach (int shellId in SelectUniqueConnectedShellsId(connectedToEdge))
            {
                // Edges are rebalanced per partner shell, so only edges joined to the same
                // neighbouring shell share their ForceX.
                List<PlasticEdge> edgesConnectedToCurrentShell = connectedToEdge.Where(x => x.ConnectedTo.Any(connectedTo => connectedTo.GetShellElement().GetUniqueElementId().Equals(shellId))).ToList();
                OptimizeEdges(edgesConnectedToCurrentShell);
            }
        }

        private void OptimizeEdges(IReadOnlyCollection<PlasticEdge> plasticEdges)
        {
            double sumOfTensions = 0.0;
            double sumOfFY = 0.0;

            foreach (PlasticEdge detachEdge in plasticEdges)
            {
                // The shear limit depends on each edge's current ForceY, so the weights follow the
                // solved normal force.
                sumOfTensions += detachEdge.PlasticEdgeLimits.GetShearLimit(loadCombination,
                    detachEdge.Resultant.ForceY.GetForce());
                sumOfFY += detachEdge.Resultant.GetForceX();
            }

            double optimizeValue = sumOfFY / sumOfTensions;

            // A total under 0.0001 in magnitude leaves all resultants as they are; in that case
            // the ratio above is computed but not used.
            if (Math.Abs(sumOfFY) < 0.0001)
            {
                return;
            }
            foreach (PlasticEdge plasticEdge in plasticEdges)
            {
                plasticEdge.Resultant.SetForceX(plasticEdge.PlasticEdgeLimits.GetShearLimit(loadCombination,
                    plasticEdge.Resultant.ForceY.GetForce()) * optimizeValue);

                // Each parallel-shell partner receives the same magnitude as this edge, negated
                // when the partner's direction equals this edge's direction.
                foreach (PlasticEdge connectedTo in plasticEdge.ConnectedTo.Where(x => x.GetShellElement().GetPlane().NormalVector3D.IsParallel(shellNormalVector)))
                {
                    double resultantForceX = plasticEdge.PlasticEdgeLimits.GetShearLimit(loadCombination, plasticEdge.Resultant.ForceY.GetForce()) * optimizeValue;
                    if (plasticEdge.Get3DDirection().Equals(connectedTo.Get3DDirection()))
                    {
                        resultantForceX *= -1;
                    }
                    connectedTo.Resultant.SetForceX(resultantForceX);
                }
            }
        }

        private IEnumerable<int> SelectUniqueConnectedShellsId(IEnumerable<PlasticEdge> plasticEdges)
        {
            // The HashSet drops duplicate ids when several edges meet the same shell; its
            // enumeration order is not defined.
            HashSet<int> connectedShellIds = new HashSet<int>();
            foreach (PlasticEdge plasticEdge in plasticEdges)
            {
                foreach (int shellId in plasticEdge.ConnectedTo
                    .Where(x => x.GetShellElement().GetPlane().NormalVector3D.IsParallel(shellNormalVector))
                    .Select(x => x.GetShellElement().GetUniqueElementId()))
                {
                    connectedShellIds.Add(shellId);
                }
            }

            return connectedShellIds;
        }
    }

}
