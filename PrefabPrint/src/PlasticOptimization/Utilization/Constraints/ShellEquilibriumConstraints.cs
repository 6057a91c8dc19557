/*
 * Builds the equilibrium rows for one plastic shell element treated as an in-plane body. It
 * projects the applied load onto the shell's local axes and centres the Fx, Fy and Mz bands on
 * those projections. SetConstraints then enters the forces of point connections and supported
 * edges into those rows. Bounds are fixed at construction, but coefficients are added only by
 * SetConstraints, so that call has to follow construction before the solver runs. Moments from
 * point connections are all taken about one shared reference point.
 */
using System;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.Loads;
using PrefabPrint.PlasticOptimization.Connections;
using PrefabPrint.PlasticOptimization.Elements;
using Google.OrTools.LinearSolver;

namespace PrefabPrint.PlasticOptimization.Utilization.Constraints
{
    public class ShellEquilibriumConstraints
    {
        private readonly PlasticShellElement plasticShellElement;
        private readonly EquilibriumConstraints equilibriumConstraints;
        /// <summary>
        /// Reference point for every moment arm. It is left default-constructed, so all arms of
        /// this shell are measured from the same point.
        /// </summary>
        private readonly Point3D momentAround = new Point3D();

        public ShellEquilibriumConstraints(Solver solver, PlasticShellElement plasticShellElement,
            Forces3D forceBounds)
        {
            this.plasticShellElement = plasticShellElement;
            // The local axes come from the element's orientation quaternion: the left vector is
            // local X, the up vector is local Y, and the forward vector is local Z, the axis of
            // the in-plane moment.
            Quaternion globalShellOrientation = plasticShellElement.GetShell().Element.Quaternion;
            Point3D xLocal = globalShellOrientation.GetLeftVector();
            Point3D yLocal = globalShellOrientation.GetUpVector();
            Point3D zLocal = globalShellOrientation.GetForwardVector();

            equilibriumConstraints = new EquilibriumConstraints(solver, xLocal, yLocal, zLocal);

            forceBounds.Force.Scale(-1);
            
            double forceX = forceBounds.Force.DotProduct(xLocal);
            // A projection under 1e-4 in magnitude snaps to zero. For example, 0.00006 becomes 0,
            // so the band becomes [-0.0001, 0.0001].
            if (Math.Abs(forceX) < Math.Pow(10, -4))
            {
                forceX = 0;
            }
            
            double forceY = forceBounds.Force.DotProduct(yLocal);
            if (Math.Abs(forceY) < Math.Pow(10, -4))
            {
                forceY = 0;
            }
            
            double momentZ = forceBounds.Moment.DotProduct(zLocal);
            if (Math.Abs(momentZ) < Math.Pow(10, -4))
            {
                momentZ = 0;
            }
            
            
            // Fz is pinned to a band around zero and only the Z moment is taken from the load.
            // Because the directions constructor marks the set in-plane, the zeros passed for Mx
            // and My are not applied.
            equilibriumConstraints.SetBounds(new Point3D(forceX, forceY, 0), new Point3D(0, 0, momentZ));
        }

        public void SetConstraints()
        {
            AddEquilibriumConstraints();
        }

        private void AddEquilibriumConstraints()
        {
            foreach (PlasticPointConnection pplasticPointConnection in plasticShellElement.GetPlasticPointConnections())
            {
                AddConnection(pplasticPointConnection);
            }
             
            // Only edges that are not free and whose plastic edge limit is not free take part in
            // equilibrium; each adds its own coefficients through its edge variables.
            foreach (PlasticEdge edge in plasticShellElement.GetEdges().Where(x => !x.IsFree() && !x.GetPlasticEdgeLimit().IsFree()))
            {
                AddEdgeToConstraints(edge);
            }
        }

        private void AddEdgeToConstraints(PlasticLine edge)
        {
            edge.EdgeVariables.AddForceConstraint(equilibriumConstraints);
        }

        private void AddConnection(PlasticPointConnection pointConnection)
        {
            // The connection axes are deep-copied before being passed to the variable and
            // moment-arm calls.
            Point3D xDirection = pointConnection.XDirection.DeepCopy();
            Point3D yDirection = pointConnection.YDirection.DeepCopy();
            Point3D zDirection = pointConnection.ZDirection.DeepCopy();
            Variables.Truss.PlasticBarVariables xVariable = pointConnection.VariableCollection.MotionXVariable;
            Variables.Truss.PlasticBarVariables yVariable = pointConnection.VariableCollection.MotionYVariable;
            Variables.Truss.PlasticBarVariables rVariable = pointConnection.VariableCollection.RotationZVariable;

            xVariable.AddForceToForceConstraint3D(equilibriumConstraints, xDirection);
            yVariable.AddForceToForceConstraint3D(equilibriumConstraints, yDirection);
            // The rotation variable enters the force rows along the Z direction; unlike X and Y,
            // it gets no moment-arm term below.
            rVariable.AddForceToForceConstraint3D(equilibriumConstraints, zDirection);

            // A zero direction has no line of action, so no arm is computed for it and that
            // variable contributes only to the force rows.
            if (xDirection.IsZero() == false)
            {
                Point3D arm = pointConnection.GetMomentArmFromPoint(momentAround, xDirection);
                xVariable.AddForceToMomentConstraint(equilibriumConstraints, arm);
            }
            if (yDirection.IsZero() == false)
            {
                Point3D arm = pointConnection.GetMomentArmFromPoint(momentAround, yDirection);
                yVariable.AddForceToMomentConstraint(equilibriumConstraints, arm);
            }
        }
    }
}
