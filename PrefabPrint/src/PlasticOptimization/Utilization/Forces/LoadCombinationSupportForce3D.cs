/*
 * Pairs a Forces3D with one load-combination Guid so that LoadCombinationForce3D can add it to
 * that combination's total. Unlike LoadCaseForce3D, force and moment are returned as stored, with
 * no coefficient applied.
 */
using Common.Geometry;
using Domain.Models.Dimension.Loads;
using System;

namespace PrefabPrint.PlasticOptimization.Utilization.Forces
{
    public class LoadCombinationSupportForce3D
    {
        private readonly Forces3D forces;
        private readonly Guid loadCombinationGuid;

        public LoadCombinationSupportForce3D(Forces3D forces, Guid loadCombinationGuid)
        {
            this.forces = forces;
            this.loadCombinationGuid = loadCombinationGuid;
        }

        public Guid GetLoadCombinationGuid()
        {
            return loadCombinationGuid;
        }

        public Point3D GetForce()
        {
            return forces.Force;
        }

        public Point3D GetMoment()
        {
            return forces.Moment;
        }
    }
}
