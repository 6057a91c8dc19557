/*
 * Builds Google OR-Tools linear rows that cap the forces on each finite segment of one plastic
 * line. The constructor reads the line's plastic limits, its edge variables and its segment size.
 * It then gathers the shared utilization slacks, plus one new per-line slack if asked, into a
 * list. SetConstraints adds shear, Y compression and Y tension rows, and Z rows only for support
 * lines. Every capacity row comes from NewConstraint, so it carries every gathered slack; the
 * friction row for detached non-support edges is the one row built without slacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrefabPrint.PlasticOptimization.Elements;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Utilization.Variables.Edge;

namespace PrefabPrint.PlasticOptimization.Utilization.Constraints
{
    /// <summary>
    /// Capacity rows for one edge's finite segments: each force divided by its capacity, plus the
    /// slacks, must not exceed 100.
    /// </summary>
    public class LineConstraints
    {
        /// <summary>
        /// Filled once by the constructor and read by every NewConstraint call, so all capacity
        /// rows of this line get the same slack set.
        /// </summary>
        private readonly List<Variable> slacks = new List<Variable>();
        private readonly Solver solver;
        private readonly PlasticLine line;
        private readonly EdgeVariables edgeVariables;
        /// <summary>
        /// Limits at or below 0.1 count as absent, and no row is made for them.
        /// </summary>
        private const double Tolerance = 0.1;
        /// <summary>
        /// Segment size that scales each limit into the capacity of one segment.
        /// </summary>
        private readonly double finiteSize;
        private readonly IEdgeForce3D plasticLimits;

        /// <summary>
        /// No rows are added here; only the slack list and, when asked, the per-line slack variable
        /// and its objective term are created.
        /// </summary>
        public LineConstraints(Solver solver, PlasticLine line, List<Variable> utilizationSlacks, bool addLineSlack)
        {
            this.solver = solver;
            this.line = line;
            plasticLimits = line.GetPlasticEdgeLimit();
            edgeVariables = line.EdgeVariables;
            finiteSize = edgeVariables.GetFiniteSize();

            AddSlack(utilizationSlacks, addLineSlack);
        }

        public void SetConstraints(bool isFree)
        {
            // A free line gets no rows, but any per-line slack made in the constructor stays in
            // the model and its objective.
            if (isFree)
            {
                return;
            }

            // Each call below returns early when its limit is small, so a near-zero limit means no
            // cap rather than a zero cap.
            Shear();
            YCompression();
            YTension();

            // Z tension and compression apply only to support lines.
            if (!line.IsSupport())
            {
                return;
            }

            ZCompression();
            ZTension();
        }

        private void AddSlack(IEnumerable<Variable> utilizationSlacks, bool addLineSlack)
        {
            // The caller's slack variables are added as given, so these rows share them with any
            // other rows that use the same variables.
            slacks.AddRange(utilizationSlacks);

            if (!addLineSlack)
            {
                return;
            }

            // Per-line slack in [0, 1] with objective weight 1; a random Guid name keeps variable
            // names distinct.
            Variable sectorSlack = solver.MakeNumVar(0, 1, Guid.NewGuid().ToString());

            solver.Objective().SetCoefficient(sectorSlack, 1);

            slacks.Add(sectorSlack);
        }

        private void Shear()
        {
            // Both the friction row and the capacity row are skipped when the shear limit is below
            // Tolerance.
            if (plasticLimits.GetShear() < Tolerance)
            {
                return;
            }

            // Friction limit applies only to detached edges that are not supports.
            if (line.IsSupport() == false && plasticLimits.IsDetachedTensionY())
            {
                DetachShearConstraint();
            }

            PlasticLimitShearConstraint();
        }

        private void DetachShearConstraint()
        {
            double frictionCoefficient = plasticLimits.GetFrictionCoefficient();

            // Without Y variables there is no normal force to give friction, so no row is added.
            if (edgeVariables.GetFiniteEdgeVariables().FirstOrDefault()?.GetYDirectionVariables() == null)
            {
                return;
            }

            // One friction row per segment; with lower bound 0 and no slacks, the slacks cannot
            // relax it. For example, μ 0.5 with compression 10 allows Xpos + Xneg up to 5.
            foreach (FiniteEdgeVariables finiteEdgeVariables in edgeVariables.GetFiniteEdgeVariables())
            {
                // Friction rule: |shear| ≤ μ·compression, written as μ·Yneg − Xpos − Xneg ≥ 0.
                Constraint constraint = solver.MakeConstraint(0, Math.Pow(10, 9));
                
                constraint
                    .SetCoefficient(finiteEdgeVariables.GetXDirectionVariables()
                        .GetSumPositive(), -1);
                constraint.SetCoefficient(finiteEdgeVariables.GetXDirectionVariables()
                    .GetSumNegative(), -1);
                
                constraint.SetCoefficient(finiteEdgeVariables.GetYDirectionVariables()
                    .GetSumNegative(), frictionCoefficient);
            }
        }

        private void PlasticLimitShearConstraint()
        {
            // Capacity per segment is limit times segment size; e.g. 5 kN/m over 0.2 m gives 1 kN,
            // so coefficient 1.
            double shearLimitWithSize = Math.Abs(plasticLimits.GetShear() * finiteSize);
            // A small segment can push the product under Tolerance even though the limit passed
            // the check in Shear; the row is then dropped, which also avoids dividing by zero.
            if (shearLimitWithSize <= Tolerance)
            {
                return;
            }

            foreach (FiniteEdgeVariables finiteEdgeVariables in edgeVariables.GetFiniteEdgeVariables())
            {
                Constraint constraint = NewConstraint();
                // The positive and negative parts get the same weight, so the row bounds their sum
                // whatever the shear sign.
                constraint.SetCoefficient(finiteEdgeVariables.GetXDirectionVariables()
                    .GetSumPositive(), 1 / shearLimitWithSize);
                constraint.SetCoefficient(finiteEdgeVariables.GetXDirectionVariables()
                    .GetSumNegative(), 1 / shearLimitWithSize);
            }
        }

        private void YCompression()
        {
            if (plasticLimits.GetYCompression() <= Tolerance)
            {
                return;
            }

            // For example, 50 over a 0.2 segment gives capacity 10 and coefficient 0.1, so a
            // compression of 10 adds 1 to the row.
            double yCompressionWithSize = Math.Abs(plasticLimits.GetYCompression()) * finiteSize;
            foreach (FiniteEdgeVariables finiteEdgeVariables in edgeVariables.GetFiniteEdgeVariables())
            {
                Constraint constraint = NewConstraint();
                // Only the negative Y part counts as compression; YTension uses the positive part.
                constraint.SetCoefficient(
                    finiteEdgeVariables.GetYDirectionVariables().GetSumNegative(),
                    1 / yCompressionWithSize);
            }
        }

        private void YTension()
        {
            if (plasticLimits.GetYTension() <= Tolerance)
            {
                return;
            }

            // Math.Abs makes the capacity positive whatever the sign of the stored limit, because
            // only limits above Tolerance reach this line.
            double yTensionWithSize = Math.Abs(plasticLimits.GetYTension()) * finiteSize;
            foreach (FiniteEdgeVariables finiteEdgeVariables in edgeVariables.GetFiniteEdgeVariables())
            {
                Constraint constraint = NewConstraint();
                constraint.SetCoefficient(
                    finiteEdgeVariables.GetYDirectionVariables().GetSumPositive(),
                    1 / yTensionWithSize);
            }
        }

        private void ZCompression()
        {
            if (plasticLimits.GetZCompression() <= Tolerance)
            {
                return;
            }

            double zCompressionWithSize = Math.Abs(plasticLimits.GetZCompression()) * finiteSize;

            // SetConstraints reaches these Z rows only for support lines, so Z variables are read
            // only there.
            foreach (FiniteEdgeVariables finiteEdgeVariables in edgeVariables.GetFiniteEdgeVariables())
            {
                Constraint constraint = NewConstraint();
                constraint.SetCoefficient(
                    finiteEdgeVariables.GetZDirectionVariables().GetSumNegative(),
                    1 / zCompressionWithSize);
            }
        }

        private void ZTension()
        {
            if (plasticLimits.GetZTension() <= Tolerance)
            {
                return;
            }


            double zTensionWithSize = Math.Abs(plasticLimits.GetZTension()) * finiteSize;
            foreach (FiniteEdgeVariables finiteEdgeVariables in edgeVariables.GetFiniteEdgeVariables())
            {
                Constraint constraint = NewConstraint();
                constraint.SetCoefficient(
                    finiteEdgeVariables.GetZDirectionVariables().GetSumPositive(),
                    1 / zTensionWithSize);
            }
        }

        private Constraint NewConstraint()
        {
            // Lower bound just below zero lets slacks drive the row to zero; every capacity row
            // gets all slacks with coefficient 1.
            Constraint constraint = solver.MakeConstraint(-Math.Pow(10, -5), 100);

            // Each slack enters with coefficient 1 and uses up the same room under the upper bound
            // of 100 as the force terms.
            foreach (Variable slack in slacks)
            {
                constraint.SetCoefficient(slack, 1);
            }

            return constraint;
        }
    }
}
