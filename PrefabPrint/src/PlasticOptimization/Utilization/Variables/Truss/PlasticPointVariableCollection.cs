/*
 * Groups six PlasticBarVariables for a point connection: translations along X, Y and Z and
 * rotations about X, Y and Z. Each is built from the matching plastic limit and shares the solver
 * and the slack list. After solving, GetResultant combines the translation resultants along the
 * connection's own axes into one force vector and leaves the rotations out.
 */
using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.Stiffness;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Connections;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables.Truss
{
    public class PlasticPointVariableCollection
    {
        public PlasticBarVariables MotionXVariable { get; set; }

        public PlasticBarVariables MotionYVariable { get; set; }

        public PlasticBarVariables MotionZVariable { get; set; }

        public PlasticBarVariables RotationXVariable { get; set; }

        public PlasticBarVariables RotationYVariable { get; set; }

        public PlasticBarVariables RotationZVariable { get; set; }

        /// <summary>
        /// With addSlack true, each of the six components appends its own slack to the shared list.
        /// Later components in the order fx, fy, fz, mx, my, mz therefore include the earlier
        /// slacks in their limit constraints. Names follow the prefix, id and side, such as fx7n
        /// and fx7p for id 7.
        /// </summary>
        public PlasticPointVariableCollection(Solver solver, List<Variable> utilizationSlacks, IPlasticLimits plasticLimits,
            int id, bool addSlack)
        {
            MotionXVariable = new PlasticBarVariables(plasticLimits.MovingLocalX, solver, utilizationSlacks, id, "fx",
                addSlack);
            MotionYVariable = new PlasticBarVariables(plasticLimits.MovingLocalY, solver, utilizationSlacks, id, "fy",
                addSlack);
            MotionZVariable = new PlasticBarVariables(plasticLimits.MovingLocalZ, solver, utilizationSlacks, id, "fz",
                addSlack);
            RotationXVariable = new PlasticBarVariables(plasticLimits.RotationLocalX, solver, utilizationSlacks, id, "mx",
                addSlack);
            RotationYVariable = new PlasticBarVariables(plasticLimits.RotationLocalY, solver, utilizationSlacks, id, "my",
                addSlack);
            RotationZVariable = new PlasticBarVariables(plasticLimits.RotationLocalZ, solver, utilizationSlacks, id, "mz",
                addSlack);
        }

        public Point3D GetResultant(PlasticPointConnection pointConnection)
        {
            // Valid only after solving: each connection axis is scaled by that component's
            // positive minus negative; for example, axis (1,0,0) with a resultant of 3 contributes
            // (3,0,0).
            var x = pointConnection.XDirection.DeepCopy().Scale(MotionXVariable.GetResultant());
            var y = pointConnection.YDirection.DeepCopy().Scale(MotionYVariable.GetResultant());
            var z = pointConnection.ZDirection.DeepCopy().Scale(MotionZVariable.GetResultant());

            return new Point3D().Add(x).Add(y).Add(z);
        }
    }
}
