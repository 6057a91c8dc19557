/*
 * Wraps Google OR-Tools LinearSolver variables for one edge direction: a positive sum variable, a
 * negative sum variable and a resultant value.
 */
using Google.OrTools.LinearSolver;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables.Edge {
    public interface IEdgeDirectionVariables {

        Variable GetSumPositive();
        Variable GetSumNegative();
        /// <summary>
        /// Returns the interface type, so calls can be chained when adding to several constraints.
        /// </summary>
        IEdgeDirectionVariables AddToConstraint(Constraint constraint, double coefficient);
        double GetResultant();
        bool Error();
    }
}
