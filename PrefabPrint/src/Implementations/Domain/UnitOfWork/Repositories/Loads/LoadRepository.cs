/*
 * Stores structural loads, answers queries by element, load case and plane, and sums a load case's
 * force and moment. LoadRepositoryDictionaryPerformance keeps two indexes of the same loads: one
 * keyed by assigned element guid, one by load case guid. LoadRepository creates these indexes and
 * hands them to the base through AddPerformanceDictionary. Its per-element and per-load-case
 * lookups read the indexes instead of scanning GetAll(). LineLoadRepository drops zero-length line
 * loads before the base sees them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.UnitOfWork;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services;
using Domain.Services.Plane;
using Domain.UnitOfWork.Repository.Loads;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Loads
{
    /// <summary>
    /// Two parallel indexes over one set of loads: each added load is listed under its element guid
    /// and again under its load case guid.
    /// </summary>
    public class LoadRepositoryDictionaryPerformance<T>:IRepositoryDictionaryPerformance<T> where T: IModel,ILoad<T>
    {
        public readonly Dictionary<Guid, List<T>> ElementGuidResults = new Dictionary<Guid, List<T>>();
        public readonly Dictionary<Guid, List<T>> LoadCaseGuidResults = new Dictionary<Guid, List<T>>();

        public void Add(T load)
        {
            if (ElementGuidResults.ContainsKey(load.AssignedToElementGuid))
            {
                ElementGuidResults[load.AssignedToElementGuid].Add(load);
            }
            else
            {
                // The first load for a key creates that key's list. Unassigned loads carry
                // Guid.Empty, so all of them share the Guid.Empty list.
                ElementGuidResults.Add(load.AssignedToElementGuid, new List<T>{load});
            }

            if (LoadCaseGuidResults.ContainsKey(load.LoadCaseGuid))
            {
                LoadCaseGuidResults[load.LoadCaseGuid].Add(load);
            }
            else
            {
                LoadCaseGuidResults.Add(load.LoadCaseGuid, new List<T>{load});
            }
        }
        /// <summary>
        /// Removes one occurrence from each list. Keys stay even when their list becomes empty, and
        /// a load whose guids were never indexed is ignored.
        /// </summary>
        public void Remove(T load)
        {
            if (ElementGuidResults.ContainsKey(load.AssignedToElementGuid))
            {
                ElementGuidResults[load.AssignedToElementGuid].Remove(load);
            }

            if (LoadCaseGuidResults.ContainsKey(load.LoadCaseGuid))
            {
                LoadCaseGuidResults[load.LoadCaseGuid].Remove(load);
            }
        }

        public void Clear()
        {
            LoadCaseGuidResults.Clear();
            ElementGuidResults.Clear();
        }
    }
    public partial class LoadRepository<T> : Repository<T>,
        ILoadRepository<T> where T: IModel,ILoad<T>
    {
        private readonly LoadRepositoryDictionaryPerformance<T> performanceDictionary = new LoadRepositoryDictionaryPerformance<T>();
        public LoadRepository(IEnumerable<T> context) : base(context)
        {
            AddPerformanceDictionary(performanceDictionary);
        }
        
        public IEnumerable<T> GetAllOnPlane(Plane plane)
        {
            return GetAll().Where(x => x.IsOnPlane(plane));
        }
        public IEnumerable<T> GetAllLoadsAssignedToElement()
        {
            return GetAll().Where(x => x.AssignedToElementGuid != Guid.Empty);
        }
        public IEnumerable<T> GetAllLoadsNotAssignedToElement()
        {
            return GetAll().Where(x => x.AssignedToElementGuid == Guid.Empty);
        }
        /// <summary>
        /// Returns the index's own list, not a copy, or a new empty list when the element has no
        /// loads. Passing Guid.Empty returns the unassigned loads.
        /// </summary>
        public IEnumerable<T> GetLoadsAssignedToElement(Guid elementGuid)
        {
            performanceDictionary.ElementGuidResults.TryGetValue(elementGuid, out var loads);
            return loads ?? new List<T>();
        }
        /// <summary>
        /// Concatenates the results per element in the given order, so a guid listed twice adds its
        /// loads twice.
        /// </summary>
        public IEnumerable<T> GetLoadsAssignedToElements(IEnumerable<Guid> elementGuids)
        {
            var results = new List<T>();
            foreach (var elementGuid in elementGuids)
            {
                results.AddRange(GetLoadsAssignedToElement(elementGuid));
            }
            return results;
        }
        public IEnumerable<T> GetForcesInLoadCase(Guid loadCaseGuid)
        {
            performanceDictionary.LoadCaseGuidResults.TryGetValue(loadCaseGuid, out var loads);
            return loads ?? new List<T>();
        }
        public IEnumerable<T> GetForcesInLoadCases(IEnumerable<Guid> loadCaseGuids)
        {
            var results = new List<T>();
            foreach (var loadCaseGuid in loadCaseGuids)
            {
                results.AddRange(GetForcesInLoadCase(loadCaseGuid));
            }
            return results;
        }

        /// <summary>
        /// Sums the resultant vectors of the load case's loads, skipping Moment loads. For example,
        /// point loads of (0,0,-10) and (0,0,-5) give (0,0,-15).
        /// </summary>
        public Point3D GetLoadCaseForce(Guid loadCaseGuid)
        {
            var force=new Point3D();
            foreach (var variableLoad in GetForcesInLoadCase(loadCaseGuid))
            {
                if (variableLoad.LoadType != LoadType.Moment)
                {
                    force.Add(variableLoad.GetResultantVector());
                }
            }
            return force;
        }

        public Forces3D GetLoadCaseForcesAroundOrigo(Guid loadCaseGuid)
        {
            // Pairs the force sum with the moment sum about the origin; each is computed
            // separately from the load case index.
            return new Forces3D(GetLoadCaseForce(loadCaseGuid), GetLoadCaseMomentAroundOrigo(loadCaseGuid));
        }

        /// <summary>
        /// A load whose element or load case guid changed after indexing stays under its old key
        /// until this runs, because Add and Remove key by the guids current at call time.
        /// </summary>
        public void RefreshPerformanceDictionary()
        {
            performanceDictionary.Clear();
            AddPerformanceDictionary(performanceDictionary);
        }

        /// <summary>
        /// The sum of the load case's moments about the origin; unlike the force sum, every load
        /// type counts, since a moment stiffener's load is a moment.
        /// </summary>
        public Point3D GetLoadCaseMomentAroundOrigo(Guid loadCaseGuid)
        {
            var moment = new Point3D();
            foreach (var load in GetForcesInLoadCase(loadCaseGuid))
            {
                moment.Add(load.GetMomentAroundPoint(new Point3D()));
            }
            return moment;
        }

    }
    public class LineLoadRepository : LoadRepository<ILineLoad3D>, ILineLoadRepository
    {
        /// <summary>
        /// Line loads whose Start equals End are filtered out lazily, while a null context is
        /// passed on as null rather than filtered.
        /// </summary>
        public LineLoadRepository(IEnumerable<ILineLoad3D> context) : base(context!=null? context.Where(lineLoad3D => !lineLoad3D.Start.Equals(lineLoad3D.End)):null)
        {
        }
    }
    public class PointLoadRepository : LoadRepository<IPointLoad>, IPointLoadRepository
    {
        public PointLoadRepository(IList<IPointLoad> context) : base(context)
        {
        }
    }
}
