/*
 * Collects the line loads and point loads attached to one shell element and filters them by load
 * combination. SetElement must be called first: it stores the element and fills both lists from
 * the plain and the cover repositories for the element's Guid. Before that call the unfiltered
 * getters return null, and the filtered getters and GetElement throw. The filtered overloads
 * expand a load combination into its load cases and keep the loads that belong to any of those
 * cases.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using System;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark.Covers;

namespace PrefabPrint.Print.SingleElement.Shell
{
    public class ShellElementConnectedTo
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationManager loadCombinationManager;
        private List<ILineLoad3D> lineLoads;
        private List<IPointLoad> pointLoads;
        /// <summary>
        /// Protected, so derived classes can read the element that SetElement stored.
        /// </summary>
        protected IElementDefinition<ICoverMark> Element;

        public ShellElementConnectedTo(
            IUnitOfWork unitOfWork,
            ILoadCombinationManager loadCombinationManager
        )
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationManager = loadCombinationManager;
        }

        public ShellElementConnectedTo SetElement(IElementDefinition<ICoverMark> element)
        {
            Element = element;

            var uuid = element.Element.Guid;

            // Line loads from both repositories are merged into one list, so a load returned by
            // both would appear twice.
            lineLoads = new List<ILineLoad3D>(unitOfWork.LineLoadRepository.GetLoadsAssignedToElement(uuid));
            lineLoads.AddRange(unitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElement(uuid));

            pointLoads = new List<IPointLoad>(unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(uuid));
            pointLoads.AddRange(unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElement(uuid));
            
            // Returns the same instance so a caller can chain a getter onto the call.
            return this;
        }

        public IEnumerable<ILineLoad3D> GetLineLoads()
        {
            // Returns the stored list itself rather than a copy.
            return lineLoads;
        }

        public IElement GetElement()
        {
            return Element.Element;
        }

        public IEnumerable<ILineLoad3D> GetLineLoads(Guid loadCombinationGuid)
        {
            var cases = loadCombinationManager.GetAllLoadCasesInLoadCombination(loadCombinationGuid);
            // The Select and Where queries are lazy, so the filtering happens when the caller
            // enumerates the result and uses the lists as they are at that moment.
            var loadCaseGuids = cases.Select(x => x.Guid);
           
            return lineLoads.Where(x => x.IsInAnyLoadCase(loadCaseGuids));
        }

        public IEnumerable<IPointLoad> GetPointLoads()
        {
            return pointLoads;
        }

        public IEnumerable<IPointLoad> GetPointLoads(Guid loadCombinationGuid)
        {
            var loadCases = loadCombinationManager.GetAllLoadCasesInLoadCombination(loadCombinationGuid);
            var guids = loadCases.Select(x => x.Guid);

            // Same lazy case filter as for line loads: a point load is kept when it belongs to at
            // least one case of the combination.
            return pointLoads.Where(x => x.IsInAnyLoadCase(guids));
        }
    }
}
