/*
 * Looks up elements by mark guid through a keyed lookup that the constructor registers. It also
 * filters the full element set by storey, plane or stabilizing flag.
 */
using System;
using Domain.UnitOfWork.Repository;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension.ElementDefinition;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.LoadCombinationLoadCase;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class ElementRepository : Repository<IElement>, IElementRepository
    {
        private readonly ElementRepositoryDictionaryPerformance performanceDictionary =
            new ElementRepositoryDictionaryPerformance();

        public ElementRepository(IEnumerable<IElement> context) : base(context)
        {
            AddPerformanceDictionary(performanceDictionary);
        }

        public IElement GetElementsWithMark(Guid markGuid)
        {
            // TryGetValue leaves element at its default of null when the mark is unknown, so a
            // missing mark returns null instead of throwing.
            performanceDictionary.ElementMarkGuidResults.TryGetValue(markGuid, out var element);
            return element;
        }

        public IEnumerable<IElement> GetElementsFromMarkGuids(IEnumerable<Guid> markGuids)
        {
            var toReturn = new List<IElement>();
            // Unknown marks add null entries, so the output has one item per input guid, in input
            // order.
            foreach (var guid in markGuids)
            {
                toReturn.Add(GetElementsWithMark(guid));
            }

            return toReturn;
        }

        public IEnumerable<Guid> GetMarkGuids(IEnumerable<Guid> elementGuids)
        {
            // Projects the elements returned by the base Get to their mark guids, evaluated
            // lazily.
            return Get(elementGuids).Select(x => x.MarkGuid);
        }

        public IEnumerable<IElement> GetAllOnStorey(Guid storeyGuid)
        {
            return GetAll().Where(element => element.Storey == storeyGuid);
        }

        public IEnumerable<IElement> GetAllOnPlane(Plane plane)
        {
            return GetAll().GetOnPlane(plane, 7);
        }

        public IEnumerable<IElement> GetAllStabilizingElements()
        {
            return GetAll().Where(element => element.IsStabilizingElement);
        }
    }
}
