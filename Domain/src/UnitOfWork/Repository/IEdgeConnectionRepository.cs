using Domain.Models.Dimension.EdgeConnection;

namespace Domain.UnitOfWork.Repository {
    /// <summary>
    /// Edge connection types of the shell edges, keyed by Guid.
    /// </summary>
    public interface IEdgeConnectionRepository : IRepository<IEdgeConnection> {
    }
}
