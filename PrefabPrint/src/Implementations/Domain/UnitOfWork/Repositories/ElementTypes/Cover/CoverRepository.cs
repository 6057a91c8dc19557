/*
 * Repository of cover marks that adds nothing to the generic Repository base, so every query comes
 * from the base.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Covers;
using Domain.UnitOfWork.Repository.ElementTypes;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Cover
{
    public class CoverRepository : Repository<ICoverMark>, ICoverRepository
    {
        public CoverRepository(IEnumerable<ICoverMark> context) : base(context)
        {
        }
    }
}
