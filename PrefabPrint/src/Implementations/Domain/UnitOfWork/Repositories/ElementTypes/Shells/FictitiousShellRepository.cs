/*
 * Repository of fictitious shell marks. It only forwards its context to the generic Repository
 * base and defines no queries of its own.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.UnitOfWork.Repository.ElementTypes;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Shells
{
    public class FictitiousShellRepository : Repository<IFictitiousShellMark>, IFictitiousShellRepository
    {
        public FictitiousShellRepository(IEnumerable<IFictitiousShellMark> context) : base(context)
        {
        }
    }
}
