/*
 * Repository of slab marks with no members beyond the generic Repository base that it passes its
 * context to.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.UnitOfWork.Repository.ElementTypes;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Slab
{
    public class SlabRepository : Repository<ISlabMark>, ISlabRepository
    {
        public SlabRepository(IEnumerable<ISlabMark> context) : base(context)
        {
        }
    }
}
