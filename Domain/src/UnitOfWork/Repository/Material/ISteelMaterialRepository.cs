using Domain.Models.Dimension.Material.Types;

namespace Domain.UnitOfWork.Repository.Material {
    /// <summary>
    /// Steel material values, keyed by the material Guid.
    /// </summary>
    public interface ISteelMaterialRepository : IRepository<ISteel> {
    }
}
