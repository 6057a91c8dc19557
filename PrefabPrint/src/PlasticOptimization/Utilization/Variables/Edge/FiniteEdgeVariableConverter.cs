/*
 * Turns a plastic line's solved segment resultants into piecewise-constant line loads for each
 * direction. Each segment's resultant is spread evenly over its own interval along the line,
 * counted from the line's Start, and each direction's list is passed through
 * ForceDistribution.MergeLineDistribution.
 */
using Domain.Models.Dimension.DimensionResult;
using PrefabPrint.PlasticOptimization.Elements;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables.Edge
{
    public class FiniteEdgeVariableConverter
    {
        private readonly PlasticLine plasticLine;
        private readonly double finiteSizes;
        private readonly double start;
        
        public FiniteEdgeVariableConverter(PlasticLine plasticLine, double finiteSizes)
        {
            this.plasticLine = plasticLine;
            this.finiteSizes = finiteSizes;
            start = plasticLine.Start;
        }
        
        public ForceDistribution GetForceDistribution()
        {
            // Segments are read in order through the line's EdgeVariables, so list position fixes
            // each interval.
            var variables = plasticLine.EdgeVariables.GetFiniteEdgeVariables().ToList();

            var xDistribution = GetLineDistributions(variables
                .Select(edgeVariables => edgeVariables.GetXDirectionVariables()));
            var yDistribution = GetLineDistributions(variables
                .Select(edgeVariables => edgeVariables.GetYDirectionVariables()));
            var zDistribution = GetLineDistributions(variables
                .Select(edgeVariables => edgeVariables.GetZDirectionVariables()));
            
            var forceDistribution = new ForceDistribution();
            forceDistribution.X = forceDistribution.MergeLineDistribution(xDistribution).ToList();
            forceDistribution.Y = forceDistribution.MergeLineDistribution(yDistribution).ToList();
            forceDistribution.Z = forceDistribution.MergeLineDistribution(zDistribution).ToList();
            return forceDistribution;
        }

        private List<ILineDistribution> GetLineDistributions(IEnumerable<IEdgeDirectionVariables> variables)
        {
            var lineDistributions = new List<ILineDistribution>();
            // Bounds start one segment early so the first increment lands on [start, start +
            // finiteSizes].
            var left = start - finiteSizes;
            var right = start;
            foreach (var directionVariables in variables)
            {
                // Bounds advance before the skips, so a null or near-zero segment still keeps
                // later intervals in place.
                left += finiteSizes;
                right += finiteSizes;
                if (directionVariables == null) continue;
                var resultant = directionVariables.GetResultant();
                // Resultants under 1e-3 in magnitude give no load.
                if (Math.Abs(resultant) < Math.Pow(10, -3)) continue;
                // Height is force per unit length: with start 2 and segments of 0.25, a resultant
                // of 5 on the second segment gives height 20 on [2.25, 2.5].
                var height = resultant / finiteSizes;
                lineDistributions.Add(new LineDistribution(left, height, right, height));
            }
            return lineDistributions;
        }
    }
}
