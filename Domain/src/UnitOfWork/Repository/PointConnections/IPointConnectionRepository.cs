using Domain.Models.Dimension.PointConnections;

namespace Domain.UnitOfWork.Repository.PointConnections {
    /// <summary>
    /// Point connections between elements, keyed by Guid.
    /// </summary>
    public interface IPointConnectionRepository : IRepository<IPointConnection> {
    }
}
