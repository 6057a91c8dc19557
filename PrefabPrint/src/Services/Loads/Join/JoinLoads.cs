/*
 * Filters loads down to one load combination through ILoadsInLoadCombinations, then passes only
 * that subset to the matching joiner. Line loads and point loads follow the same two-step order
 * and are never mixed. The joiners run only on what the combination filter returns. Both
 * collaborators are supplied through the constructor.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Loads;

namespace PrefabPrint.Services.Loads.Join
{
    public class JoinLoads : IJoinLoads
    {
        private readonly ILoadsInLoadCombinations loadsInLoadCombinations;
        private readonly JoinLineLoads joinLineLoads;
        private readonly JoinPointLoads joinPointLoads;

        public JoinLoads(ILoadsInLoadCombinations loadsInLoadCombinations, JoinLineLoads joinLineLoads, JoinPointLoads joinPointLoads)
        {
            this.loadsInLoadCombinations = loadsInLoadCombinations;
            this.joinLineLoads = joinLineLoads;
            this.joinPointLoads = joinPointLoads;
        }

        public IEnumerable<ILineLoad3D> LineLoads(IEnumerable<ILineLoad3D> loads, Guid loadCombinationGuid)
        {
            // Filtering must come first, so that loads from other combinations are never summed
            // into the joined result.
            var loadCombination = loadsInLoadCombinations.LineLoads(loads, loadCombinationGuid);

            return joinLineLoads.Join(loadCombination);
        }

        public IEnumerable<IPointLoad> PointLoads(IEnumerable<IPointLoad> loads, Guid loadCombinationGuid)
        {
            var loadCombination = loadsInLoadCombinations.PointLoads(loads, loadCombinationGuid);

            return joinPointLoads.Join(loadCombination);
        }
    }
}
