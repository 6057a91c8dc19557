/*
 * Result sources: load combinations, or serviceability or ultimate load cases.
 */
namespace PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Enums
{
    public enum ResultType
    {
        LoadCombination,
        LoadCaseServiceability,
        LoadCaseUltimate,
        NotDefined
    }
}
