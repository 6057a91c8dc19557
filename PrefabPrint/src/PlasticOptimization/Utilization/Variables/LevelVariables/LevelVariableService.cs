/*
 * Keeps one LevelVariable per level, created on first request and reused afterwards, each counting
 * its requests through GetVariableAndAddToCoefficient. SetCoefficients then passes the total of
 * all counts to each variable; requests made after it are not in that total.
 */
using Google.OrTools.LinearSolver;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables.LevelVariables
{
    public class LevelVariableService
    {
        private readonly Solver solver;
        
        private readonly List<LevelVariable> variables = new List<LevelVariable>();

        public LevelVariableService(Solver solver)
        {
            this.solver = solver;
        }

        public Variable GetVariable(double level)
        {
            // Matching relies on LevelVariable.Equals against the double level.
            var variable = variables.FirstOrDefault(x => x.Equals(level));
            if (variable == null)
            {
                variable = new LevelVariable(solver, level);
                variables.Add(variable);
            }
            return variable.GetVariableAndAddToCoefficient();
        }

        public void SetCoefficients()
        {
            var countVariables = variables.Sum(x => x.GetCoefficient());
            foreach (var levelVariable in variables)
            {
                levelVariable.SetCoefficient(countVariables);
            }
        }
    }
}
