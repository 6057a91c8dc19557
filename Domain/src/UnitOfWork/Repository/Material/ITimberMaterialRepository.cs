using Domain.Models.Dimension.Material.Types;

namespace Domain.UnitOfWork.Repository.Material {
    /// <summary>
    /// Timber material values, keyed by the material Guid.
    /// </summary>
    public interface ITimberMaterialRepository : IRepository<ITimber> {
    }
}
