using Domain.Models.Dimension.Material;

namespace Domain.UnitOfWork.Repository.Material {
    /// <summary>
    /// Every material of the model, whatever its type.
    /// </summary>
    public interface IMaterialRepository : IRepository<IMaterial> {
    }
}
