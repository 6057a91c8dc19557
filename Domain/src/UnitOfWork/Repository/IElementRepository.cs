/*
 * Element store that also lists by plane and storey, maps between element and mark Guids in both
 * directions, and singles out stabilizing elements.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Services.Plane;
using Domain.Services.Storey;

namespace Domain.UnitOfWork.Repository {
    public interface IElementRepository : IRepository<IElement>,
        IListOnPlane<IElement>, IListOnStorey<IElement> {
        IElement GetElementsWithMark(Guid markGuid);
        IEnumerable<IElement> GetElementsFromMarkGuids(IEnumerable<Guid> markGuids);
        IEnumerable<Guid> GetMarkGuids(IEnumerable<Guid> elementGuids);
        IEnumerable<IElement> GetAllStabilizingElements();
    }
}
