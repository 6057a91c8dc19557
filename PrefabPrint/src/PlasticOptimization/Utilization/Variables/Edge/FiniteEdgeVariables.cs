/*
 * Builds the solver variables for one finite segment of a plastic line. X variables come from the
 * shear limit, and Y and Z variables from the compression and tension limits. Each set is created
 * only when its limit exceeds 0.1; Z is allowed only on support lines, and Y and Z are skipped for
 * pure-shear edges. The segment's center point is stored for later geometric use. AddToConstraint
 * adds whichever directions exist, so a missing direction acts as zero in every constraint.
 */
using Common.Geometry;
using Common.InversionOfControl.Base;
using Google.OrTools.LinearSolver;
using Google.OrTools.Util;
using PrefabPrint.PlasticOptimization.Elements;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables.Edge
{
    public class FiniteEdgeVariables
    {
        private readonly IEdgeDirectionVariables xDirection;
        private readonly IEdgeDirectionVariables yDirection;
        private readonly IEdgeDirectionVariables zDirection;
        /// <summary>
        /// Limits at or below this value are treated as no capacity, and that direction gets no
        /// variables at all.
        /// </summary>
        private const double Tolerance = 0.1;
        private readonly Point3D center;
        private readonly bool addZDirection;

        public FiniteEdgeVariables(PlasticLine plasticLine, Solver solver, int finiteEdgeId, double finiteSize)
        {
            var vertexId = plasticLine.GetVertexId();

            // Z variables are permitted only when the line is a support; otherwise zDirection
            // stays null even when a Z limit exists.
            addZDirection = plasticLine.IsSupport();

            if (Tolerance < plasticLine.GetPlasticEdgeLimit().GetShear())
            {
                xDirection = new XDirectionEdgeVariables(solver, vertexId, plasticLine.GetPlasticEdgeLimit().GetShear(), finiteEdgeId);
            }

            // A pure-shear edge can carry only the X (shear) variables, so Y and Z are never
            // created for it.
            if (plasticLine.GetPlasticEdgeLimit().IsPureShear() == false)
            {
                // The larger of compression and tension decides, so one-sided capacity such as
                // compression 5 and tension 0 still creates Y variables.
                if (Tolerance < System.Math.Max(plasticLine.GetPlasticEdgeLimit().GetYCompression(), plasticLine.GetPlasticEdgeLimit().GetYTension()))
                {
                    yDirection = new YDirectionEdgeVariables(solver, vertexId, plasticLine.GetPlasticEdgeLimit().GetYCompression(), plasticLine.GetPlasticEdgeLimit().GetYTension(), finiteEdgeId);
                }

                if (addZDirection && Tolerance < System.Math.Max(plasticLine.GetPlasticEdgeLimit().GetZCompression(), plasticLine.GetPlasticEdgeLimit().GetZTension()))
                {
                    zDirection = new ZDirectionEdgeVariables(solver, vertexId, plasticLine.GetPlasticEdgeLimit().GetZCompression(), plasticLine.GetPlasticEdgeLimit().GetZTension(), finiteEdgeId);
                }
            }

            // The center lies (finiteEdgeId + 0.5) * finiteSize along the direction from Point1;
            // for example, id 2 with size 0.5 puts it 1.25 along, which is the middle of the third
            // segment.
            center = plasticLine.Get3DLineSegment().Point1.DeepCopy().Add(plasticLine.Get3DDirection().Scale((finiteEdgeId + .5) * finiteSize));
        }

        public IEdgeDirectionVariables GetXDirectionVariables()
        {
            return xDirection;
        }

        public IEdgeDirectionVariables GetYDirectionVariables()
        {
            return yDirection;
        }

        public IEdgeDirectionVariables GetZDirectionVariables()
        {
            return zDirection;
        }

        public Point3D GetCenter()
        {
            return center;
        }

        /// <summary>
        /// Directions without variables are skipped; Y and Z default to 0, so a call that passes
        /// only coefficientX adds a term for X alone.
        /// </summary>
        public void AddToConstraint(Constraint constraint, double coefficientX, double coefficientY = 0, double coefficientZ = 0)
        {
            if (GetXDirectionVariables() != null)
                GetXDirectionVariables().AddToConstraint(constraint, coefficientX);

            if (GetYDirectionVariables() != null)
                GetYDirectionVariables().AddToConstraint(constraint, coefficientY);

            if (addZDirection && GetZDirectionVariables() != null)
                GetZDirectionVariables().AddToConstraint(constraint, coefficientZ);
        }
    }
}
