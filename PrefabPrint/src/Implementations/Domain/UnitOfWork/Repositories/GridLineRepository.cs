/*
 * Finds grid lines that match vertical planes and lists all grid lines in a fixed name order.
 */
using System;
using Domain.UnitOfWork.Repository;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Services;
using Domain.Models.Dimension.Axis;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class GridLineRepository : Repository<IGridLine>, IGridLineRepository
    {
        public GridLineRepository(IEnumerable<IGridLine> context) : base(context) { }

        public IGridLine GetGridLineFromPlane(Plane plane)
        {
            // A non-vertical plane gives null; otherwise the first grid line whose plane Equals
            // the given one is returned.
            return !plane.IsVerticalPlane()
                ? null
                : GetAll().FirstOrDefault(x => x.GetPlane().Equals(plane));
        }

        public IEnumerable<IGridLine> GetGridLinesFromPlaneSelection(IEnumerable<Plane> planes)
        {
            // Planes that are not vertical or have no matching grid line drop out, so the result
            // can be shorter than the input.
            return planes.Where(x => x.IsVerticalPlane())
                .Select(planeToCheck => FirstOrDefault(x => x.GetPlane().Equals(planeToCheck)))
                .Where(gridLineGuid => gridLineGuid != null).ToList();
        }

        public IEnumerable<IGridLine> GetAllGridLinesOrderedByName()
        {
            // Four groups follow in turn: unprefixed non-letter ids, unprefixed letter ids,
            // prefixed non-letter ids, then prefixed letter ids. The prefixed groups sort by
            // prefix, then id. The conditions do not overlap, so each line appears once.
            var enumerable = GetAll().Where(x => string.IsNullOrEmpty(x.Prefix) && !x.IdIsLetter).OrderBy(x => x.Id).ToList();
            enumerable.AddRange(GetAll().Where(x => string.IsNullOrEmpty(x.Prefix) && x.IdIsLetter).OrderBy(x => x.Id));
            enumerable.AddRange(
                GetAll().Where(x => !string.IsNullOrEmpty(x.Prefix) && !x.IdIsLetter).OrderBy(x => x.Prefix).ThenBy(x => x.Id));
            enumerable.AddRange(
                GetAll().Where(x => !string.IsNullOrEmpty(x.Prefix) && x.IdIsLetter).OrderBy(x => x.Prefix).ThenBy(x => x.Id));
            return enumerable;
        }
    }
}
