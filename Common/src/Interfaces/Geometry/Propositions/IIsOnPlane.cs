/*
 * Parameterless bool test of whether the held geometry lies on a plane.
 */
namespace Common.Interfaces.Geometry.Propositions {
    public interface IIsOnPlane {

        #region | Interface |

        bool IsOnPlane();

        #endregion

    }
}
