/*
 * Reports through IsValid whether the implementing object is valid.
 */
namespace Common.Interfaces {
    public interface IValidation {

        #region | Interfaces |

        bool IsValid();

        #endregion

    }
}
