using Domain.Models.Dimension.PointConnections;

namespace Domain.UnitOfWork.Repository.PointConnections {
    /// <summary>
    /// Point connection types, which the point connections refer to.
    /// </summary>
    public interface IPointConnectionTypeRepository : IRepository<IPointConnectionType> {
    }
}
