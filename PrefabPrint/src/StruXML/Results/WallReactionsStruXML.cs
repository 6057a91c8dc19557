/*
 * Exposes two wall reaction computations through one type. The first gives edge connection loads
 * assigned to the walls themselves, and the second gives loads from results on other planes
 * clipped onto each wall. Both methods only forward the slabs and the combination-to-load-case map
 * and return the result unchanged, and they share no state here.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;

namespace PrefabPrint.StruXML.Results
{
    public class WallReactionsStruXML
    {
        private readonly WallReactionsOnElementsStruXML wallReactionsOnElementsStruXML;
        private readonly WallReactionsOtherPlanes wallReactionsOtherPlanes;

        public WallReactionsStruXML(WallReactionsOnElementsStruXML wallReactionsOnElementsStruXML, WallReactionsOtherPlanes wallReactionsOtherPlanes)
        {
            this.wallReactionsOnElementsStruXML = wallReactionsOnElementsStruXML;
            this.wallReactionsOtherPlanes = wallReactionsOtherPlanes;
        }

        public IEnumerable<ILineLoad3D> GetWallReactions(IEnumerable<IElementDefinition<ISlabMark>> slabs, Dictionary<Guid, Guid> loadCasesLoadCombination)
        {
            return wallReactionsOnElementsStruXML.GetWallReactions(slabs, loadCasesLoadCombination);
        }

        /// <summary>
        /// Slabs can be passed unfiltered, since only those whose mark type is Wall are used.
        /// </summary>
        public IEnumerable<ILineLoad3D> GetWallReactionsOtherPlanes(IEnumerable<IElementDefinition<ISlabMark>> slabs, Dictionary<Guid, Guid> loadCasesLoadCombination)
        {
            return wallReactionsOtherPlanes.GetReactionFromOtherPlanesOnElements(slabs, loadCasesLoadCombination);
        }
    }
}
