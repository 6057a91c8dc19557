/*
 * Storey store that resolves an elevation to a storey Guid and counts elements per elevation, each
 * with an overload taking a decimalNumbers count. Other calls order storeys by height, list those
 * below one, and create a default when none exist.
 */
using Domain.Models.Dimension.Storey;
using System;
using System.Collections.Generic;

namespace Domain.UnitOfWork.Repository {
    public interface IStoreyRepository : IRepository<IStorey> {
        Guid FindStoreyFromElevationHeight(double elevationHeight);
        Guid FindStoreyFromElevationHeight(double elevationHeight, int decimalNumbers);
        List<int> GetNumberOfElementsAtStoreys(IEnumerable<double> elevationHeights);
        List<int> GetNumberOfElementsAtStoreys(IEnumerable<double> elevationHeights, int decimalNumbers);
        IEnumerable<IStorey> SelectStoreysOrderedByHeight(IEnumerable<Guid> storeyGuids);
        IEnumerable<IStorey> GetStoreysBelow(Guid storeyGuid);
        string GetNameFromGuid(Guid guid);
        void CreateDefaultIfNoneExist();
    }
}
