using Domain.Models.Dimension.Loads.LineLoad;

namespace Domain.UnitOfWork.Repository.Loads {
    /// <summary>
    /// Line loads; the unit of work holds one store for elements and one for covers.
    /// </summary>
    public interface ILineLoadRepository : ILoadRepository<ILineLoad3D> {
    }
}
