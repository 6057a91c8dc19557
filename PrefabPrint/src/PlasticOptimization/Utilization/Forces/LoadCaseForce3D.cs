/*
 * Holds the force and moment one load case produces and returns them scaled by that load case's
 * coefficient in a given load-combination entry. GetForce and GetMoment both go through one helper
 * that applies the coefficient only when the entry names this load case.
 */
using Common.Geometry;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using System;

namespace PrefabPrint.PlasticOptimization.Utilization.Forces
{
    public class LoadCaseForce3D
    {
        private readonly Forces3D forces;
        private readonly Guid loadCaseGuid;

        public LoadCaseForce3D(Forces3D forces, Guid loadCaseGuid)
        {
            this.forces = forces;
            this.loadCaseGuid = loadCaseGuid;
        }

        public Guid GetLoadCaseGuid()
        {
            return loadCaseGuid;
        }

        public Point3D GetForce(ILoadCombinationLoadCase loadCombinationLoadCase)
        {
            return GetLoadTimesLoadCaseCoefficient(forces.Force, loadCombinationLoadCase);
        }

        public Point3D GetMoment(ILoadCombinationLoadCase loadCombinationLoadCase)
        {
            return GetLoadTimesLoadCaseCoefficient(forces.Moment, loadCombinationLoadCase);
        }

        /// <summary>
        /// Example: force (0, 0, 10) with coefficient 1.35 gives (0, 0, 13.5). An entry for another
        /// load case gives a new default Point3D. Scale is applied to the DeepCopy result, not to
        /// the stored vector.
        /// </summary>
        private Point3D GetLoadTimesLoadCaseCoefficient(Point3D force, ILoadCombinationLoadCase loadCombinationLoadCase)
        {
            if (loadCombinationLoadCase.LoadCase == loadCaseGuid)
            {
                return force.DeepCopy().Scale(loadCombinationLoadCase.Coefficient);
            }

            return new Point3D();
        }
    }
}
