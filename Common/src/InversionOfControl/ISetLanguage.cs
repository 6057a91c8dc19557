/*
 * Switches the language asynchronously; await the returned Task before relying on the change.
 */
using System.Threading.Tasks;
using Common.ViewModels.Language;

namespace Common.InversionOfControl {
    public interface ISetLanguage {

        #region | Interface |

        Task ChangeLanguageAsync(LanguageViewModel language);

        #endregion

    }
}
