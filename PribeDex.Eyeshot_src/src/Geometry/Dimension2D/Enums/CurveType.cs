/*
 * Curve kinds; Other is zero, so an unset value reads as Other.
 */
namespace PribeDex.Eyeshot_src.Geometry.Dimension2D.Enums
{
    public enum CurveType
    {
        Other, Line, Arc, Circle
    }
}
