using Domain.Models.Dimension.Mark.Slabs;

namespace Domain.UnitOfWork.Repository.ElementTypes {
    /// <summary>
    /// Slab marks, with only the base repository queries.
    /// </summary>
    public interface ISlabRepository : IRepository<ISlabMark> {
    }
}
