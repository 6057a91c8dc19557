using Domain.Models.Dimension.LoadCase;

namespace Domain.UnitOfWork.Repository {
    /// <summary>
    /// Load cases, keyed by Guid.
    /// </summary>
    public interface ILoadCaseRepository : IRepository<ILoadCase> {
    }
}
