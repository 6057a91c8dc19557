/*
 * Grid line store with lookup by one Plane or many, and a listing sorted by name.
 */
using Common.Geometry;
using Domain.Models.Dimension.Axis;
using System.Collections.Generic;

namespace Domain.UnitOfWork.Repository {
    public interface IGridLineRepository : IRepository<IGridLine> {
        IGridLine GetGridLineFromPlane(Plane plane);
        IEnumerable<IGridLine> GetGridLinesFromPlaneSelection(IEnumerable<Plane> planes);
        IEnumerable<IGridLine> GetAllGridLinesOrderedByName();
    }
}
