/*
 * Gives repository access to edge connections, with no queries beyond those of the base
 * Repository.
 */
using Domain.UnitOfWork.Repository;
using System.Collections.Generic;
using Domain.Models.Dimension.EdgeConnection;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class EdgeConnectionRepository : Repository<IEdgeConnection>, IEdgeConnectionRepository
    {
        public EdgeConnectionRepository(IEnumerable<IEdgeConnection> context) : base(context){}
    }
}
