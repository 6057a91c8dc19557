using Domain.Models.Dimension.Mark.Covers;

namespace Domain.UnitOfWork.Repository.ElementTypes {
    /// <summary>
    /// Cover marks, with only the base repository queries.
    /// </summary>
    public interface ICoverRepository : IRepository<ICoverMark> {
    }
}
