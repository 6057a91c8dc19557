/*
 * Analysis element kinds; NumberOfElements counts Truss with Bar and FictiousShell with Shell.
 */
namespace PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Enums
{
    public enum ElementType
    {
        PointSupport,
        LineSupport,
        SurfaceSupport,
        PointConnection,
        LineConnection,
        SurfaceConnection,
        Shell,
        FictiousShell,
        Bar,
        Truss,
        Solid,
        NotDefined
    }
}
