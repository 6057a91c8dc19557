/*
 * Collects edge connection loads of wall elements for each calculated load combination that has a
 * load case mapping. It returns these loads with their direction reversed and filed under the
 * mapped load case. GetWallReactions stores the map in a field that GetForcesInLoadCombination
 * reads, so the private method relies on that field being set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;
using PrefabPrint.Services.Reactions;

namespace PrefabPrint.StruXML.Results
{
    public class WallReactionsOnElementsStruXML
    {
        private readonly ILoadCombinationService loadCombinationService;
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
        private Dictionary<Guid, Guid> loadCasesLoadCombination;

        public WallReactionsOnElementsStruXML(ILoadCombinationService loadCombinationService, EdgeConnectionResultSelector edgeConnectionResultSelector)
        {
            this.loadCombinationService = loadCombinationService;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
        }

        public IEnumerable<ILineLoad3D> GetWallReactions(IEnumerable<IElementDefinition<ISlabMark>> slabs, Dictionary<Guid, Guid> inputLoadCasesLoadCombination)
        {
            loadCasesLoadCombination = inputLoadCasesLoadCombination;
            // Only slabs whose mark type is Wall are passed on, so other slab types produce no
            // reactions.
            var walls = slabs.Where(x => x.Mark.Type == ElementType.Wall);
            var results = edgeConnectionResultSelector.GetElementsLoads(walls);
            var lineLoad3D = new List<ILineLoad3D>();
            
            foreach (var loadCombination in loadCombinationService.GetAllCalculated())
            {
                var loadCombinationGuid = loadCombination.Guid;
                // Calculated combinations with no entry in the map are skipped, so the lookup in
                // GetForcesInLoadCombination always finds its key.
                if (!loadCasesLoadCombination.ContainsKey(loadCombinationGuid)) continue;
                
                lineLoad3D.AddRange(GetForcesInLoadCombination(results, loadCombinationGuid));
            }

            return lineLoad3D;
        }

        private IEnumerable<ILineLoad3D> GetForcesInLoadCombination(IEnumerable<DimensionResult3D> results, Guid loadCombinationGuid)
        {
            var lineLoad3D = new List<ILineLoad3D>();
            foreach (var dimensionResult3D in results)
            {
                // Loads failing the AnyLoad(2) check are dropped before being relabelled.
                lineLoad3D.AddRange(dimensionResult3D.GetAllForce(loadCombinationGuid)
                    .Where(x => x.AnyLoad(2)));
            }

            foreach (var lineLoad in lineLoad3D)
            {
                // The returned load objects themselves are changed: each gets the mapped load
                // case, and its direction is scaled by -1, which reverses it.
                lineLoad.LoadCaseGuid = loadCasesLoadCombination[loadCombinationGuid];
                lineLoad.Direction.Scale(-1);
            }

            return lineLoad3D;
        }
    }
}
