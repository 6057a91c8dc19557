/*
 * Covariant load case queries: the loads in one or more cases, and for one case a Point3D force, a
 * Point3D moment about the origin, or a Forces3D.
 */
using Common.Geometry;
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Loads;

namespace Domain.UnitOfWork.Repository.Loads {
    public interface ILoadCaseForces<out T> {
        IEnumerable<T> GetForcesInLoadCase(Guid loadCaseGuid);
        IEnumerable<T> GetForcesInLoadCases(IEnumerable<Guid> loadCaseGuids);

        Point3D GetLoadCaseForce(Guid loadCaseGuid);
        Point3D GetLoadCaseMomentAroundOrigo(Guid loadCaseGuid);
        Forces3D GetLoadCaseForcesAroundOrigo(Guid loadCaseGuid);
    }
}
