/*
 * Collects the loads carried by fake supports so they can be passed on, as point loads or as force
 * and moment totals per element. SaveLoadsFromFakeSupports keeps the nonzero point loads of fake
 * point supports in a public list. It then fills fakeEdgeLoads from the shell elements flagged
 * OnlyUseEdgesConnectedToStorey. GetLoad and GetLoadInLoadCombination read that dictionary back.
 * Both stores grow across calls and nothing in this class clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.PointLoad;
using PrefabPrint.PlasticOptimization.Elements;

namespace PrefabPrint.PlasticOptimization.Supports
{
    public class FakeSupportsContainer
    {
        public List<IPointLoad> PointLoadsFromPreviousStorey { get; } = new List<IPointLoad>();

        public void SaveLoadsFromFakeSupports(PlasticElements plasticElements)
        {
            foreach (PlasticPointSupport support in plasticElements.GetPointSupports().Where(x => x.IsFake))
            {
                IPointLoad load = support.GetPointLoad();
                // Zero-valued loads are skipped, so the list holds only loads that contribute.
                if (load.Value != 0)
                {
                    this.PointLoadsFromPreviousStorey.Add(load);
                }
            }
            this.AddLineLoadsToDictionary(plasticElements);
            
        }

        /// <summary>
        /// Keyed first by element Guid, then by load combination Guid.
        /// </summary>
        private readonly Dictionary<Guid, Dictionary<Guid, Forces3D>> fakeEdgeLoads = new Dictionary<Guid, Dictionary<Guid, Forces3D>>();

        public Dictionary<Guid, Forces3D> GetLoad(Guid elementGuid)
        {
            if(!fakeEdgeLoads.ContainsKey(elementGuid))
            {
                // Callers get null, not an empty dictionary, for an element that has no fake edge
                // loads.
                return null;
            }

            return fakeEdgeLoads[elementGuid];
        }

        /// <summary>
        /// Returns a default Forces3D when either the element or the combination has no entry.
        /// </summary>
        public Forces3D GetLoadInLoadCombination(Guid elementGuid, Guid loadCombinationGuid)
        {
            Dictionary<Guid, Forces3D> edgeLoads = GetLoad(elementGuid);
            if (edgeLoads == null)
            {
                return new Forces3D();
            }
            if (edgeLoads.ContainsKey(loadCombinationGuid))
            {
                return edgeLoads[loadCombinationGuid];
            }

            return new Forces3D();
        }

        public void AddLineLoadsToDictionary(PlasticElements plasticElements)
        {
            // Every stored force is filed under the first shell element's load combination.
            // Guid.Empty remains only when there are no shell elements, and in that case the loop
            // below adds nothing.
            Guid standardLoadCombination = Guid.Empty;
            if (plasticElements.GetShellElements().Any())
            {
                standardLoadCombination = plasticElements.GetShellElements().First().GetLoadCombination().Guid;
            }
            

            foreach (PlasticShellElement plasticElement in plasticElements.GetShellElements().Where(x => x.OnlyUseEdgesConnectedToStorey))
            {
                // Scale(-1) reverses the sign of both the fake edge force and the moment, which is
                // taken about the origin.
                Forces3D fakeForceOnElement = new Forces3D(plasticElement.GetFakeEdgeForceOnElement(), plasticElement.GetFakeEdgeMomentAroundPoint(new Common.Geometry.Point3D())).Scale(-1);
                if (!fakeEdgeLoads.ContainsKey(plasticElement.GetElementGuid()))
                {
                    fakeEdgeLoads.Add(plasticElement.GetElementGuid(), new Dictionary<Guid, Forces3D>());
                }

                if (fakeEdgeLoads[plasticElement.GetElementGuid()].ContainsKey(standardLoadCombination))
                {
                    // A repeat call for the same element and combination adds to the existing
                    // entry instead of replacing it.
                    fakeEdgeLoads[plasticElement.GetElementGuid()][standardLoadCombination].Add(fakeForceOnElement);
                }
                else
                {
                    fakeEdgeLoads[plasticElement.GetElementGuid()].Add(standardLoadCombination, fakeForceOnElement);
                }
            }
        }
        
    }
}
