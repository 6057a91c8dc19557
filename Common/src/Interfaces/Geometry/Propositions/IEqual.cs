/*
 * Parameterless equality test over state the implementer already holds.
 */
namespace Common.Interfaces.Geometry.Propositions {
    public interface IEqual {

        #region | Interface |

        bool IsEqual();

        #endregion

    }
}
