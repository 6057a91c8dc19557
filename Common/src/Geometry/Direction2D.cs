/*
 * Names the two plane axes that Point2D.IsOneDirection checks vectors along.
 */
namespace Common.Geometry
{
    public enum Direction2D
    {
        AlongX,
        AlongY
    }
}
