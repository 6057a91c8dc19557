/*
 * Nine anchors pairing Bottom, Top or Center with Left, Center or Right; BottomLeft is the
 * default.
 */
namespace PribeDex.Eyeshot_src.Geometry.Dimension2D.Enums
{
    public enum Alignment
    {
        BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, CenterLeft, Center, CenterRight
    }
}
