/*
 * Stores point support results and returns those of one load combination by comparing each
 * result's load combination guid.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.DimensionResult;
using Domain.UnitOfWork.Repository;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class PointSupportResultRepository : Repository<IPointSupportResult>, IPointSupportResultRepository
    {
        #region Constructor

        public PointSupportResultRepository(IEnumerable<IPointSupportResult> context) : base(context)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// An unknown guid yields an empty sequence.
        /// </summary>
        public IEnumerable<IPointSupportResult> GetAllInLoadCombination(System.Guid loadCombinationGuid)
        {
            return GetAll().Where(x => x.LoadCombinationGuid == loadCombinationGuid);
        }

        #endregion
    }
}
