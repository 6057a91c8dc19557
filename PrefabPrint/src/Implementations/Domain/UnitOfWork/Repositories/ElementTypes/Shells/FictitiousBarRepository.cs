/*
 * Repository of fictitious bar marks. It only forwards its context to the generic Repository base
 * and adds no queries of its own.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.UnitOfWork.Repository.ElementTypes;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Shells
{
    public class FictitiousBarRepository : Repository<IFictitiousBarMark>, IFictitiousBarRepository
    {
        public FictitiousBarRepository(IEnumerable<IFictitiousBarMark> context) : base(context)
        {
        }
    }
}
