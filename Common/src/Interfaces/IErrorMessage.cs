/*
 * Exposes the implementer's error message as a string.
 */
namespace Common.Interfaces {
    public interface IErrorMessage {

        #region | Interfaces |

        string GetErrorMessage();

        #endregion

    }
}
