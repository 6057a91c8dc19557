/*
 * Contravariant listener registered through IRepository.AddPerformanceDictionary, taking add,
 * remove and clear.
 */
using Domain.Models.Dimension;

namespace Domain.UnitOfWork {
    public interface IRepositoryDictionaryPerformance<in T> where T : IModel {
        void Add(T load);

        void Remove(T load);

        void Clear();
    }
}
