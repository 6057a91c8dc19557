/*
 * Optimises the whole model in a single pass: builds every plastic element against one GLOP
 * solver, with its feasibility tolerance loosened to 0.1, and hands them to the optimisation
 * engine.
 */
#region

using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Elements;
using PrefabPrint.PlasticOptimization.Supports;

#endregion

namespace PrefabPrint.PlasticOptimization.OptimizationModes {
    public class OptimizeFullModelMode : IOptimizeModel {
        private readonly FullPlasticModelElementBuilder fullPlasticModelElementBuilder;
        private readonly IOptimizationEngine            optimizationEngine;
        public OptimizeFullModelMode(FullPlasticModelElementBuilder fullPlasticModelElementBuilder,
                                     IOptimizationEngine            optimizationEngine) {
            this.fullPlasticModelElementBuilder     = fullPlasticModelElementBuilder;
            this.optimizationEngine = optimizationEngine;
        }

        public void Optimize() {
            var solver = Solver.CreateSolver("GLOP");
            solver.SetSolverSpecificParametersAsString("solution_feasibility_tolerance :1e-1");
            var elements = fullPlasticModelElementBuilder.GetPlasticElements(solver);
            // The same element set is passed both as the model to optimise and as the full model,
            // with an empty fake support container, so no storey-to-storey loads are involved.
            optimizationEngine.OptimizeLoadCombinations(elements, new FakeSupportsContainer(), elements);

        }

    }

}
