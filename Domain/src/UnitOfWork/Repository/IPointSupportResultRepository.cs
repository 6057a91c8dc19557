/*
 * Point support result store with one extra query filtering by load combination Guid.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.DimensionResult;

namespace Domain.UnitOfWork.Repository {
    public interface IPointSupportResultRepository : IRepository<IPointSupportResult> {
        IEnumerable<IPointSupportResult> GetAllInLoadCombination(System.Guid loadCombinationGuid);
    }
}
