using Domain.Models.Dimension.Mark.Fictitious;

namespace Domain.UnitOfWork.Repository.ElementTypes {
    /// <summary>
    /// Fictitious shell marks, with only the base repository queries.
    /// </summary>
    public interface IFictitiousShellRepository : IRepository<IFictitiousShellMark> {
    }
}
