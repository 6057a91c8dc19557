/*
 * Collects the point connections that meet at one node and, for a given load combination, adds
 * force and moment equilibrium constraints for them to the shared solver. Connections must be
 * added before SetEquilibriumConstraints runs, because only those present then contribute terms
 * and loads.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.Loads;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Connections;
using PrefabPrint.PlasticOptimization.Utilization.Constraints;
using PrefabPrint.PlasticOptimization.Utilization.Variables.Truss;

namespace PrefabPrint.PlasticOptimization.Elements
{
    public class PlasticNode
    {
        private readonly Solver solver;
        private EquilibriumConstraints equilibriumConstraints;
        internal List<IPlasticPointConnection> PointConnections = new List<IPlasticPointConnection>();
        public PlasticNode(Solver solver)
        {
            this.solver = solver;
        }

        internal void AddPointConnections(List<IPlasticPointConnection> plasticPointConnections)
        {
            PointConnections.AddRange(plasticPointConnections);
        }

        public void SetEquilibriumConstraints(Guid loadCombinationGuid)
        {
            // Constraints use the global X, Y and Z axes and are rebuilt on each call, replacing
            // the previous set.
            equilibriumConstraints = new EquilibriumConstraints(solver, new Point3D(1, 0, 0), new Point3D(0, 1, 0), new Point3D(0, 0, 1));
            var forces = new Forces3D(new Point3D(), new Point3D());
            foreach (var pointConnection in PointConnections)
            {
                pointConnection.AddToForceConstraint(equilibriumConstraints);
                forces.Add(pointConnection.GetForces(loadCombinationGuid));
            }
            // Bounds are set only after every connection has added its terms, using the summed
            // force and moment of this load combination.
            equilibriumConstraints.SetBounds(forces.Force, forces.Moment);
        }
    }
}
