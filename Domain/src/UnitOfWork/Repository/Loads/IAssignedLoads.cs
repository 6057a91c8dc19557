/*
 * Covariant read contract splitting loads by element assignment: all assigned, all unassigned, or
 * those on one or several element Guids.
 */
using System.Collections.Generic;
using System;

namespace Domain.UnitOfWork.Repository.Loads {
    public interface IAssignedLoads<out T> {
        IEnumerable<T> GetAllLoadsAssignedToElement();
        IEnumerable<T> GetAllLoadsNotAssignedToElement();
        IEnumerable<T> GetLoadsAssignedToElement(Guid elementGuid);
        IEnumerable<T> GetLoadsAssignedToElements(IEnumerable<Guid> elementGuids);
    }
}
