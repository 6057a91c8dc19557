using Domain.Models.Dimension;
using System;
using System.Collections.Generic;

namespace Domain.UnitOfWork {
    /// <summary>
    /// Shared contract for all model stores, keyed by Guid; queries come first, then commands that
    /// change the store.
    /// </summary>
    public interface IRepository<T> where T : IModel {

        #region Queries

        /// <summary>
        /// Use this rather than GetAll for an emptiness test, since it need not enumerate the
        /// items.
        /// </summary>
        bool Any();

        /// <summary>
        /// Gets a specified item by key
        /// </summary>
        /// <param name="guid">The item's key</param>
        /// <returns>The item, or null if none exist</returns>
        T Get(Guid guid);

        /// <summary>
        /// Takes a batch of keys in one call.
        /// </summary>
        IEnumerable<T> Get(IEnumerable<Guid> guids);

        /// <summary>
        /// Enumerate over all items
        /// </summary>
        /// <returns>An enumerator which enumerates over all items</returns>
        IEnumerable<T> GetAll();

        /// <summary>
        /// Returns only the keys, so callers can avoid loading the items.
        /// </summary>
        IEnumerable<Guid> GetAllGuids();

        /// <summary>
        /// Gets the first element or null
        /// </summary>
        /// <returns>The first item, or null if the list is empty</returns>
        T FirstOrDefault();

        /// <summary>
        /// Gets the first element that satisfies a given lambda function
        /// </summary>
        /// <param name="lambda">Lambda to be evaluated</param>
        /// <returns>The first element to satisfy the lambda</returns>
        T FirstOrDefault(Func<T, bool> lambda);

        /// <summary>
        /// Unlike FirstOrDefault, returns every match; the result is empty when nothing matches.
        /// </summary>
        IEnumerable<T> Find(Func<T, bool> lambda);

        #endregion Queries

        #region Commands

        /// <summary>
        /// Adds an item to the list
        /// </summary>
        /// <param name="entity">Item to be added</param>
        void Add(T entity);

        /// <summary>
        /// Batch form of Add.
        /// </summary>
        void AddRange(IEnumerable<T> entities);

        /// <summary>
        /// Removes an item from the database by its item
        /// </summary>
        /// <param name="entity">Item to be removed from the database</param>
        void Remove(T entity);

        /// <summary>
        /// Removes each item from the list
        /// </summary>
        /// <param name="entities">Items to be removed from the database</param>
        void RemoveRange(IEnumerable<T> entities);

        /// <summary>
        /// Removes all items from the database
        /// </summary>
        void RemoveAll();
        /// <summary>
        /// Registers a handler that takes part in Add, Remove and Clear, per its own contract.
        /// </summary>
        void AddPerformanceDictionary(IRepositoryDictionaryPerformance<T> repositoryDictionaryPerformance);

        #endregion Commands
    }
}
