/*
 * Creates an optional slack variable in 0..1 for a shell. It is made only when the caller asks for
 * it and at least one of the shell's edges is not free. The slack gets an objective weight equal
 * to the shell's edge count. Otherwise GetShellSlack returns null.
 */
using System.Linq;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Elements;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables.Shell
{
    public class ShellVariables
    {
        private readonly Variable shellSlack;

        public ShellVariables(PlasticShellElement shell, Solver solver, bool includeShellVariable)
        {
            if (includeShellVariable == false)
                return;

            var objective = solver.Objective();

            // A shell whose edges are all free, or that has no edges, gets no slack.
            if (shell.GetEdges().Any(x => x.IsFree() == false) == false)
                return;

            shellSlack = solver.MakeNumVar(0, 1, $"shellS{shell.GetUniqueElementId()}");
            objective.SetCoefficient(shellSlack, shell.GetEdges().Count);
        }

        public Variable GetShellSlack()
        {
            return shellSlack;
        }
    }
}
