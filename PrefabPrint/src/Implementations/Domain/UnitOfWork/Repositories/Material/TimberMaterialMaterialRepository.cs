/*
 * Typed repository for timber materials; the constructor passes the collection to the generic
 * Repository base and the class adds no members.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.UnitOfWork.Repository;
using Domain.UnitOfWork.Repository.Material;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Material
{
    public class TimberMaterialMaterialRepository : Repository<ITimber>, ITimberMaterialRepository
    {
        public TimberMaterialMaterialRepository(IEnumerable<ITimber> context) : base(context)
        {
        }
    }
}
