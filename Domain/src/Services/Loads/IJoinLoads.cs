/*
 * Takes a set of line or point loads plus a load combination Guid and returns loads of the same
 * kind for that combination.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;

namespace Domain.Services.Loads
{
    public interface IJoinLoads
    {
        IEnumerable<ILineLoad3D> LineLoads(IEnumerable<ILineLoad3D> loads, Guid loadCombinationGuid);

        IEnumerable<IPointLoad> PointLoads(IEnumerable<IPointLoad> loads, Guid loadCombinationGuid);
    }
}
