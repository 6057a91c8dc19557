/*
 * Relates line and point loads to load combinations and to elements, and sums the loads on one
 * element into a Forces3D resultant.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;


namespace Domain.Services.Loads
{
    public interface ILoadsInLoadCombinations
    {
        IEnumerable<ILineLoad3D> LineLoads(IEnumerable<ILineLoad3D> loads, Guid loadCombinationGuid);
        IEnumerable<IPointLoad> PointLoads(IEnumerable<IPointLoad> loads, Guid loadCombinationGuid);

        /// <summary>
        /// Filters to loads assigned to one element within one load combination.
        /// </summary>
        IEnumerable<ILineLoad3D> GetLineLoadsAssignedToElement(Guid elementGuid, Guid loadCombinationGuid);

        IEnumerable<IPointLoad> GetPointLoadsAssignedToElement(Guid elementGuid, Guid loadCombinationGuid);

        /// <summary>
        /// Moments in the returned resultant are taken about pointToTakeMomentAround.
        /// </summary>
        Forces3D GetForcesOnElement(Guid elementGuid, Guid loadCombinationGuid, Point3D pointToTakeMomentAround);

        /// <summary>
        /// Same sum with an added Quaternion, which describes a rotation.
        /// </summary>
        Forces3D GetForcesOnElement(Guid elementGuid, Guid loadCombinationGuid, Point3D pointToTakeMomentAround,
            Quaternion quaternion);
    }
}
