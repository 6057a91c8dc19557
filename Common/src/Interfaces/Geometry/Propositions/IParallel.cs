/*
 * Parameterless bool test of whether the held geometries are parallel.
 */
namespace Common.Interfaces.Geometry.Propositions {
    public interface IParallel {

        #region | Interface |

        bool IsParallel();

        #endregion

    }
}
