/*
 * Keeps models in a dictionary keyed by their Guid, built once from an initial sequence and then
 * changed through Add and Remove. Duplicate guids in the initial sequence keep their first model
 * and are reported to the user in a message box. An optional performance dictionary attached later
 * is seeded with every current model and then receives each add, remove and clear.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Models.Dimension;

namespace PrefabPrint.Implementations.Domain.UnitOfWork
{
    /// <summary>
    /// The constructor feeds every initial item to Add, whose base version does nothing. Overrides
    /// therefore run before a derived constructor's own body and cannot rely on fields assigned
    /// there.
    /// </summary>
    public class RepositoryDictionaryPerformance<T> where T : IModel
    {
        public RepositoryDictionaryPerformance(IEnumerable<T> initialize)
        {
            foreach (var item in initialize)
            {
                Add(item);
            }
        }

        public virtual void Add(T value)
        {
        }

        public virtual void Remove(T value)
        {
        }
    }

    public class Repository<T> : global::Domain.UnitOfWork.IRepository<T> where T : IModel
    {
        protected Dictionary<Guid, T> Context;
        private global::Domain.UnitOfWork.IRepositoryDictionaryPerformance<T> performance;

        public Repository(IEnumerable<T> context)
        {
            if (context == null)
                context = new List<T>();

            var lists = context.ToList();
            // For guids a, b, a this keeps the first a and b, so Context holds two models.
            Context = lists.GroupBy(x => x.Guid).ToDictionary(x => x.Key, x => x.First());

            var guidsList = lists.Select(x => x.Guid).ToList();
            if (guidsList.Count != guidsList.Distinct().Count())
            {
                var stringBuilder = new StringBuilder();
                // Every occurrence of a duplicated guid is listed, so a guid seen twice appears
                // twice in the message.
                foreach (var guid in guidsList)
                {
                    if (1 < guidsList.Count(x => x == guid))
                        stringBuilder.AppendLine(guid.ToString());
                }

                var viewModel = new MessageBoxDialogViewModel
                {
                    Title = "Duplicate guids",
                };
                viewModel.MessageStringBuilder.AppendLine("The following guids is duplicated").Append(stringBuilder);
                IoC.UI.ShowMessageThreadSafe(viewModel);
            }
        }

        public bool Any()
        {
            return Context.Any();
        }

        public T Get(Guid guid)
        {
            // A missing guid yields default(T), which is null for reference types; the overload
            // below relies on that to skip missing guids.
            Context.TryGetValue(guid, out var model);
            return model;
        }

        public IEnumerable<T> Get(IEnumerable<Guid> guids)
        {
            var returnItems = new List<T>();
            foreach (var guid in guids)
            {
                var item = Get(guid);
                if (item != null)
                    returnItems.Add(item);
            }

            return returnItems;
        }

        public IEnumerable<T> GetAll()
        {
            // Returns the dictionary's live value collection, so it reflects later changes, and
            // enumerating it while adding or removing throws. FirstOrDefault and Find read from it
            // too, and Find is evaluated lazily.
            return Context.Values;
        }

        public IEnumerable<Guid> GetAllGuids()
        {
            return GetAll().Select(item => item.Guid).ToList();
        }

        public T FirstOrDefault()
        {
            return GetAll().FirstOrDefault();
        }

        public T FirstOrDefault(Func<T, bool> lambda)
        {
            return GetAll().FirstOrDefault(lambda);
        }

        public IEnumerable<T> Find(Func<T, bool> lambda)
        {
            return GetAll().Where(lambda);
        }

        public void Add(T entity)
        {
            // Dictionary.Add throws ArgumentException for a guid already present, and the
            // performance dictionary is then left untouched.
            Context.Add(entity.Guid, entity);
            performance?.Add(entity);
        }

        public void AddRange(IEnumerable<T> entities)
        {
            foreach (var entity in entities.ToList())
            {
                Add(entity);
            }
        }

        public void Remove(T entity)
        {
            if (Context.ContainsKey(entity.Guid))
                Context.Remove(entity.Guid);

            // Forwarded even when the guid was not in Context.
            performance?.Remove(entity);
        }

        public void RemoveRange(IEnumerable<T> entities)
        {
            // The snapshot lets results of GetAll() or Find from this repository be passed in,
            // since removing while enumerating the live collection would throw.
            foreach (var entity in entities.ToList())
            {
                Remove(entity);
            }
        }

        public void RemoveAll()
        {
            Context.Clear();
            performance?.Clear();
        }

        public void AddPerformanceDictionary(global::Domain.UnitOfWork.IRepositoryDictionaryPerformance<T> repositoryDictionaryPerformance)
        {
            // Replaces any earlier performance dictionary, which then stops getting updates, and
            // seeds the new one with every current model.
            performance = repositoryDictionaryPerformance;
            foreach (var item in Context)
            {
                performance.Add(item.Value);
            }
        }
    }
}
