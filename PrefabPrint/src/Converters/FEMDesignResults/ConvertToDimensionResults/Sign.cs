/*
 * Classifies a value as negative, neutral or positive.
 */
namespace PrefabPrint.Converters.FEMDesignResults.ConvertToDimensionResults
{
    public enum Sign
    {
        Negative,
        Neutral,
        Positive
    }
}
