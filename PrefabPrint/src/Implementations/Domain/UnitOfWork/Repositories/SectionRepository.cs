using System.Collections.Generic;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Section;
using Domain.UnitOfWork.Repository;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    /// <summary>
    /// Fixes the Repository base to ISection; all behaviour is inherited from it.
    /// </summary>
    public class SectionRepository : Repository<ISection>, ISectionRepository
    {
        public SectionRepository(IEnumerable<ISection> context) : base(context)
        {
        }
    }
}
