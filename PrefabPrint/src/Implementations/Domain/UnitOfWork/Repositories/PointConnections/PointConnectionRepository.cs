/*
 * Repository of point connections. It only forwards its context to the generic Repository base and
 * adds no queries of its own.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.PointConnections;
using Domain.UnitOfWork.Repository.PointConnections;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.PointConnections
{
    public class PointConnectionRepository : Repository<IPointConnection>, IPointConnectionRepository
    {
        public PointConnectionRepository(IEnumerable<IPointConnection> context) : base(context)
        {
        }
    }
}
