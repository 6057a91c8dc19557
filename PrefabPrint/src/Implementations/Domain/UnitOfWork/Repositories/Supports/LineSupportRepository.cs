/*
 * Repository of line supports that can also list the supports lying on a plane, delegating the
 * geometric test to a GetOnPlane extension over the whole collection.
 */
using System.Collections.Generic;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension.Support;
using Domain.Services.Plane;
using Domain.UnitOfWork.Repository;
using Domain.UnitOfWork.Repository.Supports;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Supports
{
    public class LineSupportRepository : Repository<ILineSupport>, ILineSupportRepository, IListOnPlane<ILineSupport>
    {
        public LineSupportRepository(IEnumerable<ILineSupport> context) : base(context)
        {
        }

        public IEnumerable<ILineSupport> GetAllOnPlane(Plane plane)
        {
            return GetAll().GetOnPlane(plane);
        }
    }
}
