/*
 * Dimensioning modes; Invalid is zero, so an unset value reads as Invalid.
 */
namespace PribeDex.Eyeshot_src.Enums
{
    public enum DimensionType
    {
        Invalid,
        Edge,
        Center,
        None,
        XAxisOnly,
        YAxisOnly,
        EdgeAndExtents
    }
}
