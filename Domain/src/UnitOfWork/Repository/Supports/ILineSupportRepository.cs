/*
 * Line support store with plane listing; it adds no members of its own.
 */
using Common.Geometry;
using Domain.Models.Dimension.Support;
using Domain.Services.Plane;
using Domain.UnitOfWork.Repository.Loads;

namespace Domain.UnitOfWork.Repository.Supports {
    public interface ILineSupportRepository : IRepository<ILineSupport>, IListOnPlane<ILineSupport> {
    }
}
