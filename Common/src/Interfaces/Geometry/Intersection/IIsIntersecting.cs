/*
 * Gives one parameterless bool answer on whether the held geometries intersect.
 */
namespace Common.Interfaces.Geometry.Intersection {
    public interface IIsIntersecting {

        #region | Interface |

        bool IsIntersecting();

        #endregion

    }
}
