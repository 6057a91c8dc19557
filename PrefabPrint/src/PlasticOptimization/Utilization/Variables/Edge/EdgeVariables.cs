/*
 * Splits a plastic line into equal segments, each holding its own solver variables, and works with
 * them in two phases. Before solving, the Add...Constraint methods project the line's unit X, Y
 * and, for supports, Z forces onto the local axes of an equilibrium constraint set and add force
 * and Z-moment coefficients for every segment. After solving, SetResultant sums segment results
 * into the line's resultant forces and moments, ForceDistribution turns them into line loads, and
 * Error and GetMaximumShear inspect them. Supports and pure-shear lines take their own branches.
 */
using Google.OrTools.LinearSolver;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using PrefabPrint.PlasticOptimization.Elements;
using PrefabPrint.PlasticOptimization.Utilization.Constraints;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult;
using System.Collections.Generic;
using System.Linq;
using System;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables.Edge
{
    public class EdgeVariables
    {
        /// <summary>
        /// Line whose length, limits and resultant are read and written here.
        /// </summary>
        private readonly PlasticLine plasticLine;
        private readonly IList<FiniteEdgeVariables> finiteEdgesVariables;
        /// <summary>
        /// Length of one segment; every segment has this same length.
        /// </summary>
        private readonly double finiteSizes;

        public EdgeVariables(PlasticLine plasticLine, Solver solver)
        {
            this.plasticLine = plasticLine;
            var length = plasticLine.GetLength();
            // Segments aim at 0.300 in length but are never fewer than 4, and the cast truncates:
            // length 1.0 gives 3.33, raised to 4 segments of 0.25; length 2.0 gives 6.67, cut to 6
            // segments of about 0.333.
            var numberOfDivision = (int) Math.Max(length / 0.300, 4);
            finiteSizes = length / numberOfDivision;
            var finiteEdgeVariables = new List<FiniteEdgeVariables>();
            for (var i = 0; i < numberOfDivision; i++)
                finiteEdgeVariables.Add(new FiniteEdgeVariables(plasticLine, solver, i, finiteSizes));
            finiteEdgesVariables = finiteEdgeVariables;
        }

        public IEnumerable<FiniteEdgeVariables> GetFiniteEdgeVariables() => finiteEdgesVariables;

        /// <summary>
        /// The converter reaches the segment variables through plasticLine.EdgeVariables rather
        /// than through this instance's list.
        /// </summary>
        public ForceDistribution ForceDistribution() =>
            new FiniteEdgeVariableConverter(plasticLine, finiteSizes).GetForceDistribution();

        /// <summary>
        /// True as soon as any segment direction reports both its parts above 1; null directions
        /// are skipped.
        /// </summary>
        public bool Error()
        {
            foreach (var finiteEdgeVariable in finiteEdgesVariables)
            {
                if (finiteEdgeVariable.GetXDirectionVariables() != null && finiteEdgeVariable.GetXDirectionVariables().Error()) return true;
                if (finiteEdgeVariable.GetYDirectionVariables() != null && finiteEdgeVariable.GetYDirectionVariables().Error()) return true;
                if (finiteEdgeVariable.GetZDirectionVariables() != null && finiteEdgeVariable.GetZDirectionVariables().Error()) return true;
            }
            return false;
        }

        /// <summary>
        /// Largest absolute X resultant over all segments, starting from 0.
        /// </summary>
        public double GetMaximumShear()
        {
            var maxShear = 0.0;
            foreach (var finiteEdgeVariable in finiteEdgesVariables)
                maxShear = Math.Max(Math.Abs(finiteEdgeVariable.GetXDirectionVariables().GetResultant()), maxShear);
            return maxShear;
        }

        public void SetResultant()
        {
            // A pure-shear line carries only the summed X resultant; Y force and Z moment are set
            // to zero.
            if (plasticLine.GetPlasticEdgeLimit().IsPureShear())
            {
                plasticLine.Resultant.SetForceX(PureTension()).ForceY.SetForce(0).SetMoment(0);
                return;
            }

            if (plasticLine.IsSupport())
            {
                SetResultantLineSupport();
                return;
            }
            var forceX = 0.0;
            var forceY = 0.0;
            var momentZ = 0.0;
            // Moments are taken about the line's midpoint.
            var middle = plasticLine.GetLength() / 2;
            var index = 0.0;
            foreach (var finiteEdgeVariable in finiteEdgesVariables)
            {
                // X resultants are summed only when the shear limit exceeds 0.1.
                if (0.1 < plasticLine.GetPlasticEdgeLimit().GetShear())
                    forceX += finiteEdgeVariable.GetXDirectionVariables().GetResultant();
                if (!plasticLine.GetPlasticEdgeLimit().IsPureShear())
                {
                    forceY += finiteEdgeVariable.GetYDirectionVariables().GetResultant();
                    // Each segment's Y resultant acts at its center, finiteSizes × (index + 0.5);
                    // with 4 segments of 0.25 the arms from the middle 0.5 are −0.375, −0.125,
                    // 0.125 and 0.375.
                    momentZ += finiteEdgeVariable.GetYDirectionVariables().GetResultant() * (finiteSizes * (index + 0.5) - middle);
                }
                index++;
            }
            
            plasticLine.Resultant
                .SetForceX(forceX)
                .ForceY.SetForce(forceY)
                .SetMoment(momentZ);
        }

        /// <summary>
        /// Supports also sum Z resultants into a Z force and a Y moment, using the same midpoint
        /// arms as the in-plane case.
        /// </summary>
        private void SetResultantLineSupport()
        {
            var forceX = 0.0;
            var forceY = 0.0;
            var forceZ = 0.0;
            var momentY = 0.0;
            var momentZ = 0.0;
            var middle = plasticLine.GetLength() / 2;
            var index = 0;
            foreach (var finiteEdgeVariable in finiteEdgesVariables)
            {
                if (0.1 < plasticLine.GetPlasticEdgeLimit().GetShear())
                    forceX += finiteEdgeVariable.GetXDirectionVariables().GetResultant();
                var distance = finiteSizes * (index + 0.5) - middle;
                // A direction counts only when its larger limit exceeds 0.1, the same threshold
                // the direction-variable constructors apply before creating variables.
                if (0.1 < Math.Max(plasticLine.GetPlasticEdgeLimit().GetYCompression(), plasticLine.GetPlasticEdgeLimit().GetYTension()))
                {
                    forceY += finiteEdgeVariable.GetYDirectionVariables().GetResultant();
                    momentZ += finiteEdgeVariable.GetYDirectionVariables().GetResultant() * distance;
                }
                    
                if (0.1 < Math.Max(plasticLine.GetPlasticEdgeLimit().GetZCompression(), plasticLine.GetPlasticEdgeLimit().GetZTension()))
                {
                    forceZ += finiteEdgeVariable.GetZDirectionVariables().GetResultant();
                    momentY += finiteEdgeVariable.GetZDirectionVariables().GetResultant() * distance;
                }
                index++;
            }

            plasticLine.Resultant.SetForceX(forceX).ForceY.SetForce(forceY).SetMoment(momentZ);
            // Z force and Y moment go on the resultant's ForceZ part, after the X and Y values are
            // set.
            plasticLine.Resultant.ForceZ.SetForce(forceZ).SetMoment(momentY);
        }

        /// <summary>
        /// Signed sum of X resultants over all segments.
        /// </summary>
        private double PureTension()
            => finiteEdgesVariables.Sum(finiteEdgeVariable => finiteEdgeVariable.GetXDirectionVariables().GetResultant());

        public double GetFiniteSize()
            => finiteSizes;

        /// <summary>
        /// Non-supports get coefficients for the unit X and Y forces; supports also get the unit Z
        /// force.
        /// </summary>
        public void AddForceConstraint(EquilibriumConstraints equilibriumConstraints)
        {
            if (!plasticLine.IsSupport())
            {
                InPlaneAddForceConstraintForced(equilibriumConstraints);
                return;
            }
            SupportInPlaneAddForceConstraint(equilibriumConstraints);
        }

        /// <summary>
        /// One coefficient, unit X force · local X, is shared by every segment and passed as the
        /// only coefficient.
        /// </summary>
        public void AddForceXConstraint(EquilibriumConstraints equilibriumConstraints)
        {
            var forceX = plasticLine.Resultant.GetUnitForceX()
                .DotProduct(equilibriumConstraints.GetLocalXDirection());
            foreach (var finiteEdgeVariables in GetFiniteEdgeVariables())
                finiteEdgeVariables.AddToConstraint(
                    equilibriumConstraints.GetForceXConstraint(), forceX);
        }

        public void AddForceYConstraint(EquilibriumConstraints equilibriumConstraints)
        {
            var forceY = plasticLine.Resultant.GetUnitForceY();
            var coefficientForceY = forceY.DotProduct(equilibriumConstraints.GetLocalYDirection());
            foreach (var finiteEdgeVariables in GetFiniteEdgeVariables())
            {
                // Moment coefficient is ((−center) × forceY) · local Z, the Z moment of the unit Y
                // force about the origin with its sign reversed.
                var coefficientMomentZ = finiteEdgeVariables.GetCenter()
                    .DeepCopy().Scale(-1).CrossProduct(forceY)
                    .DotProduct(equilibriumConstraints.GetLocalZDirection());
                
                // Slots follow the X, Y, Z unit forces as in the other methods; 0 in the first
                // slot leaves the X part out.
                finiteEdgeVariables.AddToConstraint(equilibriumConstraints.GetForceYConstraint(), 0, coefficientForceY);
                finiteEdgeVariables.AddToConstraint(equilibriumConstraints.GetMomentZConstraint(), 0 , coefficientMomentZ);
            }
        }

        /// <summary>
        /// Each row gets one coefficient per unit force: the force X row takes both forces
        /// projected on local X, the force Y row both projected on local Y. If unit X lies along
        /// local X and unit Y along local Y, the force X row gets (1, 0) and the force Y row (0,
        /// 1).
        /// </summary>
        private void InPlaneAddForceConstraintForced(EquilibriumConstraints equilibriumConstraints)
        {
            var forceX = plasticLine.Resultant.GetUnitForceX();
            var coefficientForceX = forceX.DotProduct(equilibriumConstraints.GetLocalXDirection());
            var coefficientForceXDotForceYDotZ = forceX.DotProduct(equilibriumConstraints.GetLocalYDirection());
            var forceY = plasticLine.Resultant.GetUnitForceY();
            var coefficientForceY = forceY.DotProduct(equilibriumConstraints.GetLocalXDirection());
            var coefficientForceYDotForceYDotZ = forceY.DotProduct(equilibriumConstraints.GetLocalYDirection());
            
            foreach (var finiteEdgeVariables in GetFiniteEdgeVariables())
            {
                // Negated segment center; each cross product below starts from its own DeepCopy of
                // it.
                var center= finiteEdgeVariables.GetCenter().DeepCopy().Scale(-1);
                
                // Z moment of each unit force at the segment center, built from the negated center
                // as in AddForceYConstraint.
                var coefficientMomentZDueToForceX = center.DeepCopy()
                    .CrossProduct(forceX)
                    .DotProduct(equilibriumConstraints.GetLocalZDirection());

                var coefficientMomentZDueToForceY = center.DeepCopy().CrossProduct(forceY)
                    .DotProduct(equilibriumConstraints.GetLocalZDirection());

                finiteEdgeVariables.AddToConstraint(
                    equilibriumConstraints.GetForceXConstraint(), coefficientForceX, coefficientForceY);

                finiteEdgeVariables.AddToConstraint(
                    equilibriumConstraints.GetForceYConstraint(), coefficientForceXDotForceYDotZ, coefficientForceYDotForceYDotZ);
                
                finiteEdgeVariables.AddToConstraint(
                    equilibriumConstraints.GetMomentZConstraint(), coefficientMomentZDueToForceX, coefficientMomentZDueToForceY);
            }
        }
        
        /// <summary>
        /// Same coefficient as AddForceXConstraint, applied here for a support.
        /// </summary>
        public void SupportInPlaneXAddForceConstraint(EquilibriumConstraints equilibriumConstraints)
        {
            var forceX = plasticLine.Resultant.GetUnitForceX()
                .DotProduct(equilibriumConstraints.GetLocalXDirection());
            foreach (var finiteEdgeVariables in GetFiniteEdgeVariables())
                finiteEdgeVariables.AddToConstraint(
                    equilibriumConstraints.GetForceXConstraint(), forceX);
        }

        /// <summary>
        /// Projects the unit Y and Z forces on local Y and adds them with their Z moments, leaving
        /// the X slot at 0.
        /// </summary>
        public void SupportInPlaneYAddForceConstraint(EquilibriumConstraints equilibriumConstraints)
        {
            var forceY = plasticLine.Resultant.GetUnitForceY();
            var coefficientForceY = forceY.DotProduct(equilibriumConstraints.GetLocalYDirection());
            
            var forceZ = plasticLine.Resultant.GetUnitForceZ();
            var coefficientForceZ = forceZ.DotProduct(equilibriumConstraints.GetLocalYDirection());
            
            foreach (var finiteEdgeVariables in GetFiniteEdgeVariables())
            {
                var center= finiteEdgeVariables.GetCenter().DeepCopy().Scale(-1);
                
                var coefficientMomentZDueToForceY = center.DeepCopy()
                    .CrossProduct(forceY)
                    .DotProduct(equilibriumConstraints.GetLocalZDirection());

                var coefficientMomentZDueToForceZ = center.DeepCopy().CrossProduct(forceZ)
                    .DotProduct(equilibriumConstraints.GetLocalZDirection());

                finiteEdgeVariables.AddToConstraint(
                    equilibriumConstraints.GetForceYConstraint(), 0, coefficientForceY, coefficientForceZ);
                
                finiteEdgeVariables.AddToConstraint(
                    equilibriumConstraints.GetMomentZConstraint(), 0, coefficientMomentZDueToForceY, coefficientMomentZDueToForceZ);
                
            }
        }

        /// <summary>
        /// Support counterpart of the in-plane method, with a third coefficient per row for the
        /// unit Z force.
        /// </summary>
        private void SupportInPlaneAddForceConstraint(EquilibriumConstraints equilibriumConstraints)
        {
            var forceX = plasticLine.Resultant.GetUnitForceX();
            var coefficientForceX = forceX.DotProduct(equilibriumConstraints.GetLocalXDirection());
            var coefficientForceXDotForceYDotZ = forceX.DotProduct(equilibriumConstraints.GetLocalYDirection());
            
            var forceY = plasticLine.Resultant.GetUnitForceY();
            var coefficientForceY = forceY.DotProduct(equilibriumConstraints.GetLocalXDirection());
            var coefficientForceYDotForceYDotZ = forceY.DotProduct(equilibriumConstraints.GetLocalYDirection());

            var forceZ = plasticLine.Resultant.GetUnitForceZ();
            var coefficientForceZ = forceZ.DotProduct(equilibriumConstraints.GetLocalXDirection());
            var coefficientForceZDotForceYDotZ = forceZ.DotProduct(equilibriumConstraints.GetLocalYDirection());
            
            foreach (var finiteEdgeVariables in GetFiniteEdgeVariables())
            {
                var center = finiteEdgeVariables.GetCenter().DeepCopy().Scale(-1);
                var coefficientMomentZDueToForceX = center.DeepCopy().CrossProduct(forceX)
                    .DotProduct(equilibriumConstraints.GetLocalZDirection());

                var coefficientMomentZDueToForceY = center.DeepCopy().CrossProduct(forceY)
                    .DotProduct(equilibriumConstraints.GetLocalZDirection());

                var coefficientMomentZDueToForceZ = center.DeepCopy().CrossProduct(forceZ)
                    .DotProduct(equilibriumConstraints.GetLocalZDirection());

                // Each row takes its slots in order of the X, Y and Z unit forces.
                finiteEdgeVariables.AddToConstraint(
                    equilibriumConstraints.GetForceXConstraint(), 
                    coefficientForceX, 
                    coefficientForceY, 
                    coefficientForceZ);

                finiteEdgeVariables.AddToConstraint(
                    equilibriumConstraints.GetForceYConstraint(), 
                    coefficientForceXDotForceYDotZ, 
                    coefficientForceYDotForceYDotZ, 
                    coefficientForceZDotForceYDotZ);

                finiteEdgeVariables.AddToConstraint(
                    equilibriumConstraints.GetMomentZConstraint(), 
                    coefficientMomentZDueToForceX, 
                    coefficientMomentZDueToForceY, 
                    coefficientMomentZDueToForceZ);
            }
        }
    }
}
