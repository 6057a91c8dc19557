/*
 * Element side kinds; Invalid is zero and therefore the default.
 */
namespace PribeDex.Eyeshot_src.Enums
{
    public enum SideType
    {
        Invalid,
        Front,
        Top,
        Left,
        Right,
        Bottom,
        Back,
        InnerPanel,
        OuterPanel
    }
}
