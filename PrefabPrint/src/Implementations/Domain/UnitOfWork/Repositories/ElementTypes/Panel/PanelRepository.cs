/*
 * Repository of panel marks with no members beyond the generic Repository base that it passes its
 * context to.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Panels;
using Domain.UnitOfWork.Repository.ElementTypes;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Panel
{
    public class PanelRepository : Repository<IPanelMark>, IPanelRepository
    {
        public PanelRepository(IEnumerable<IPanelMark> context) : base(context)
        {
        }
    }
}
