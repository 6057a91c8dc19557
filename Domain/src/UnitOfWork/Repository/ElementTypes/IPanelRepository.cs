using Domain.Models.Dimension.Mark.Panels;

namespace Domain.UnitOfWork.Repository.ElementTypes {
    /// <summary>
    /// Panel marks, with only the base repository queries.
    /// </summary>
    public interface IPanelRepository : IRepository<IPanelMark> {
    }
}
