/*
 * Generic mark store, constrained to IElementMark types, adding a lookup by material Guid.
 */
using Domain.Models.Dimension.Mark;
using System;
using System.Collections.Generic;

namespace Domain.UnitOfWork.Repository {
    public interface IRepositoryMarkWithMaterial<T> : IRepository<T> where T : IElementMark {
        IEnumerable<T> GetAllWithMaterial(Guid materialGuid);
    }
}
