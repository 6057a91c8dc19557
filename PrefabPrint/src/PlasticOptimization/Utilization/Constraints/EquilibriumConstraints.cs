/*
 * Groups six OR-Tools linear constraints (force and moment about X, Y and Z) that state the
 * equilibrium of one element, each created as a narrow band of ±0.0001 around zero. Callers fetch
 * the constraints through the getters to add variable coefficients, and SetBounds moves each band
 * so it centres on a target load value. The constructor that takes local directions marks the set
 * as in-plane, which makes SetBounds leave the X and Y moment bands at ±0.0001. The solver-only
 * constructor stores no directions and lets SetBounds move all six bands.
 */
using Common.Geometry;
using Google.OrTools.LinearSolver;

namespace PrefabPrint.PlasticOptimization.Utilization.Constraints
{
    public class EquilibriumConstraints
    {
        /// <summary>
        /// Local axes are kept only so callers can read them back; they stay null when the
        /// solver-only constructor is used.
        /// </summary>
        private readonly Point3D xLocalDirection;
        private readonly Point3D yLocalDirection;
        private readonly Point3D zLocalDirection;
        private readonly bool isInPlane;
        /// <summary>
        /// Half-width of every equality band: a target value v becomes the range [v - 0.0001, v +
        /// 0.0001].
        /// </summary>
        private const double Tolerance = 0.0001;

        private readonly Constraint forceX;
        private readonly Constraint forceY;
        private readonly Constraint forceZ;
        
        private readonly Constraint momentX;
        private readonly Constraint momentY;
        private readonly Constraint momentZ;
        
        public EquilibriumConstraints(Solver solver, Point3D xLocalDirection, Point3D yLocalDirection, Point3D zLocalDirection)
        {
            // In-plane sets only ever have their Z moment re-bounded; see SetMomentBounds.
            isInPlane = true;
            this.xLocalDirection = xLocalDirection;
            this.yLocalDirection = yLocalDirection;
            this.zLocalDirection = zLocalDirection;
            forceX = solver.MakeConstraint(-Tolerance, Tolerance);
            forceY = solver.MakeConstraint(-Tolerance, Tolerance);
            forceZ = solver.MakeConstraint(-Tolerance, Tolerance);
            momentX = solver.MakeConstraint(-Tolerance, Tolerance);
            momentY = solver.MakeConstraint(-Tolerance, Tolerance);
            momentZ = solver.MakeConstraint(-Tolerance, Tolerance);
        }
        
        public EquilibriumConstraints(Solver solver)
        {
            isInPlane = false;
            forceX = solver.MakeConstraint(-Tolerance, Tolerance);
            forceY = solver.MakeConstraint(-Tolerance, Tolerance);
            momentZ = solver.MakeConstraint(-Tolerance, Tolerance);
            forceZ = solver.MakeConstraint(-Tolerance, Tolerance);
            momentX = solver.MakeConstraint(-Tolerance, Tolerance);
            momentY = solver.MakeConstraint(-Tolerance, Tolerance);
        }

        public Point3D GetLocalXDirection()
        {
            return xLocalDirection;
        }
        
        public Point3D GetLocalYDirection()
        {
            return yLocalDirection;
        }
        
        public Point3D GetLocalZDirection()
        {
            return zLocalDirection;
        }
        public Constraint GetForceXConstraint()
        {
            return forceX;
        }
        
        public Constraint GetForceYConstraint()
        {
            return forceY;
        }
        
        public Constraint GetForceZConstraint()
        {
            return forceZ;
        }

        public Constraint GetMomentXConstraint()
        {
            return momentX;
        }

        public Constraint GetMomentYConstraint()
        {
            return momentY;
        }

        public Constraint GetMomentZConstraint()
        {
            return momentZ;
        }

        /// <summary>
        /// Re-centres the bands on the given load. For example, forceBound.X = 5 gives forceX the
        /// range [4.9999, 5.0001]. A later call replaces the earlier bounds.
        /// </summary>
        public void SetBounds(Point3D forceBound, Point3D momentBound)
        {
            SetForceBounds(forceBound);
            SetMomentBounds(momentBound);
        }

        private void SetForceBounds(Point3D forceBound)
        {
            forceX.SetBounds(forceBound.X - Tolerance, forceBound.X + Tolerance);
            forceY.SetBounds(forceBound.Y - Tolerance, forceBound.Y + Tolerance);
            forceZ.SetBounds(forceBound.Z - Tolerance, forceBound.Z + Tolerance);
        }

        private void SetMomentBounds(Point3D momentBound)
        {
            momentZ.SetBounds(momentBound.Z - Tolerance, momentBound.Z + Tolerance);
            // In-plane elements balance only the Z moment here, so Mx and My keep their
            // construction band and momentBound.X and .Y are ignored.
            if (isInPlane)
            {
                return;
            }
            momentX.SetBounds(momentBound.X - Tolerance, momentBound.X + Tolerance);
            momentY.SetBounds(momentBound.Y - Tolerance, momentBound.Y + Tolerance);
        }
    }
}
