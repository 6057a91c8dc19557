using Domain.Models.Dimension.Mark.Fictitious;

namespace Domain.UnitOfWork.Repository.ElementTypes {
    /// <summary>
    /// Fictitious bar marks, kept apart from the fictitious bars of IBarRepository.
    /// </summary>
    public interface IFictitiousBarRepository : IRepository<IFictitiousBarMark> {
    }
}
