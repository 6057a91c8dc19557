namespace Domain.Converter.Results
{
    /// <summary>
    /// Service for Dimension FEM results
    /// </summary>
    public interface IDimensionResults
    {
        /// <summary>
        /// Method for get selected solution type for dimension model
        /// </summary>
        void GetSelectedSolutionType();

        /// <summary>
        /// Method for refresh dimension results
        /// </summary>
        void RefreshDimensionResults();

        /// <summary>
        /// Method for get optimized plastic solution
        /// </summary>
        void GetOptimizedPlasticSolution();
    }
}
