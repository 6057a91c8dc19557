using Domain.Models.Dimension.Section;

namespace Domain.UnitOfWork.Repository {
    /// <summary>
    /// Cross sections of bars, keyed by Guid.
    /// </summary>
    public interface ISectionRepository : IRepository<ISection> {
    }
}
