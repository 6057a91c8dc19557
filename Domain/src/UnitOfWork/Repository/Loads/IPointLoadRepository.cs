using Domain.Models.Dimension.Loads.PointLoad;

namespace Domain.UnitOfWork.Repository.Loads {
    /// <summary>
    /// Point loads; the unit of work holds one store for elements and one for covers.
    /// </summary>
    public interface IPointLoadRepository : ILoadRepository<IPointLoad> {
    }
}
