/*
 * Combines the generic, plane, assignment and load case force contracts for one model type.
 */
using Domain.Models.Dimension;
using Domain.Services.Plane;

namespace Domain.UnitOfWork.Repository.Loads {
    public interface ILoadRepository<T> : IRepository<T>, IListOnPlane<T>,
        IAssignedLoads<T>, ILoadCaseForces<T> where T : IModel {

        void RefreshPerformanceDictionary();
    }
}
