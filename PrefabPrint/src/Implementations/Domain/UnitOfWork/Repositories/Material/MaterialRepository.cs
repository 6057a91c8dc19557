/*
 * Repository of materials with no members beyond the generic Repository base that it passes its
 * context to.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Material;
using Domain.UnitOfWork.Repository.Material;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Material
{
    public class MaterialRepository : Repository<IMaterial>, IMaterialRepository
    {
        public MaterialRepository(IEnumerable<IMaterial> context) : base(context)
        {
        }
    }
}
