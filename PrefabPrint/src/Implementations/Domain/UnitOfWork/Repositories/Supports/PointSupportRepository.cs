/*
 * Repository of point supports that lists those on a plane by testing each support's Position with
 * Plane.IsPointOnPlane, passing 5 as the second argument.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.Support;
using Domain.Services.Plane;
using Domain.UnitOfWork.Repository;
using Domain.UnitOfWork.Repository.Supports;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Supports
{
    public class PointSupportRepository : Repository<IPointSupport>, IPointSupportRepository, IListOnPlane<IPointSupport>
    {
        public PointSupportRepository(IEnumerable<IPointSupport> context) : base(context)
        {
        }

        public IEnumerable<IPointSupport> GetAllOnPlane(Plane plane)
        {
            return GetAll().Where(x => plane.IsPointOnPlane(x.Position, 5));
        }
    }
}
