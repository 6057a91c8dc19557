using System;
using Common.Geometry;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Loads
{
    public partial class LoadRepository<T>
    {
        /// <summary>
        /// The sum of the load case's moments about the origin; unlike the force sum, every load
        /// type counts, since a moment stiffener's load is a moment.
        /// </summary>
        public Point3D GetLoadCaseMomentAroundOrigo(Guid loadCaseGuid)
        {
            var moment = new Point3D();
            foreach (var load in GetForcesInLoadCase(loadCaseGuid))
            {
                moment.Add(load.GetMomentAroundPoint(new Point3D()));
            }
            return moment;
        }
    }
}
