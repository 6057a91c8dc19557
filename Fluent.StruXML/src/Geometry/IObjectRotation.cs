/*
 * Rotation by a quaternion, returning a rotated result of type T.
 */
namespace Fluent.StruXML.Geometry
{
    public interface IObjectRotation<out T>
    {
        T Rotate(Quaternion quaternion);
    }
}
