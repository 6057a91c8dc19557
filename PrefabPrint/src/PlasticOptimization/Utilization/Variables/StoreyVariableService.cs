/*
 * Creates one solver variable, bounded to 0..100, per storey Guid when that storey is first
 * requested. Every request is counted. SetCoefficients gives each storey an objective weight equal
 * to its share of all requests. It must therefore run after all GetVariable calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.OrTools.LinearSolver;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables
{
    public class StoreyVariableService
    {
        private readonly Solver solver;
        private readonly IDictionary<Guid, double> coefficients = new Dictionary<Guid, double>();
        private readonly IDictionary<Guid, Variable> storeyVariables = new Dictionary<Guid, Variable>();

        public StoreyVariableService(Solver solver)
        {
            this.solver = solver;
        }

        public Variable GetVariable(Guid storeyGuid)
        {
            // A new key starts at 0 and is incremented at once, so every stored storey has a count
            // of at least 1 and the total in SetCoefficients is never 0 when any storey exists.
            if (coefficients.ContainsKey(storeyGuid) == false)
            {
                AddNewKey(storeyGuid);
            }

            coefficients[storeyGuid]++;
            return storeyVariables[storeyGuid];
        }

        public void SetCoefficients()
        {
            var sumCoefficients = coefficients.Values.Sum();

            foreach (var key in storeyVariables.Keys)
            {
                var variable = storeyVariables[key];
                // For example, storeys requested 2 and 6 times get weights 0.25 and 0.75.
                solver.Objective().SetCoefficient(variable, coefficients[key] / sumCoefficients);
            }
        }

        private void AddNewKey(Guid storeyGuid)
        {
            var variable = solver.MakeNumVar(0, 100, Guid.NewGuid().ToString());
            storeyVariables.Add(storeyGuid, variable);
            coefficients.Add(storeyGuid, 0);
        }
    }
}
