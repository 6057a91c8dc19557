/*
 * Renders the implementer as a message string through GetStringMessage.
 */
namespace Common.Interfaces {

    public interface IStringConverter {

        #region | Interface |

        string GetStringMessage();

        #endregion

    }

}
