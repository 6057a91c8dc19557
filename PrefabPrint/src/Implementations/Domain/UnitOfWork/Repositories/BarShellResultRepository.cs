/*
 * Filters bar-shell connection results by shell guid, bar guid, point connection guid, or by
 * whether any load is present. Each query scans all results in the repository. The methods taking
 * several guids concatenate the per-guid queries, so results are neither merged nor deduplicated.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.BarShellResult;
using Domain.UnitOfWork.Repository;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class BarShellResultRepository : Repository<IBarShellResult>, IBarShellResultRepository
    {
        #region Constructor

        public BarShellResultRepository(IEnumerable<IBarShellResult> context) : base(context)
        {
        }

        #endregion

        #region Public Methods

        public IEnumerable<IBarShellResult> GetAllConnectedToShells(IEnumerable<System.Guid> shellGuids)
        {
            var barShellResults = new List<IBarShellResult>();

            foreach (var shellGuid in shellGuids)
            {
                barShellResults.AddRange(GetAllConnectedToShell(shellGuid));
            }

            return barShellResults;
        }

        public IEnumerable<IBarShellResult> GetAllConnectedToAnything(IEnumerable<System.Guid> elementGuids)
        {
            var barShellResults = new List<IBarShellResult>();

            foreach (var elementGuid in elementGuids)
            {
                barShellResults.AddRange(GetAllConnectedToAny(elementGuid));
            }

            return barShellResults;
        }

        /// <summary>
        /// Shell matches come first, then bar matches. A result whose shell guid is also in its bar
        /// guids appears twice.
        /// </summary>
        public IEnumerable<IBarShellResult> GetAllConnectedToAny(System.Guid elementGuid)
        {
            var barShellResults = new List<IBarShellResult>();

            barShellResults.AddRange(GetAllConnectedToShell(elementGuid));
            barShellResults.AddRange(GetAllConnectedToBar(elementGuid));

            return barShellResults;
        }

        public IEnumerable<IBarShellResult> GetAllConnectedToShell(System.Guid shellGuid)
        {
            return GetAll().Where(x => x.ShellGuid == shellGuid);
        }

        public IEnumerable<IBarShellResult> GetAllConnectedToBar(System.Guid barGuid)
        {
            // A result matches when the bar guid appears anywhere in its list of bar guids.
            return GetAll().Where(barShellResult => barShellResult.BarGuids.Any(x => x == barGuid));
        }


        public IBarShellResult GetPointConnectionResult(System.Guid pointConnectionGuid)
        {
            // Guid.Empty is rejected before the search, so a result with an empty point connection
            // guid is never returned. Otherwise the first match or null is returned.
            if (pointConnectionGuid == System.Guid.Empty)
                return null;

            return GetAll().FirstOrDefault(x => x.PointConnectionGuid == pointConnectionGuid);
        }

        public IEnumerable<IBarShellResult> GetAllWithAnyLoad()
        {
            return GetAll().Where(barShellResult => barShellResult.AnyLoad());
        }

        #endregion
    }
}
