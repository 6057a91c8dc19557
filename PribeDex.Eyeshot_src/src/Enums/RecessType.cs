/*
 * Recess kinds; Invalid is zero, so an unset value reads as Invalid.
 */
namespace PribeDex.Eyeshot_src.Enums
{
    public enum RecessType
    {
        Invalid,
        Polygon,
        Rectangular,
        Circular,
        MepKey,
        Endcap,
        EndcapProfile,
        ExternalPanelThickening,
        InternalPanelThickening,
        Box
    }
}
