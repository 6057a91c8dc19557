/*
 * Lists LanguageViewModel choices through GetLanguages. MultipleAnnexes has only a getter, so the
 * implementation decides its value and callers cannot set it.
 */
using System.Collections.Generic;
using Common.ViewModels.Language;

namespace Common.InversionOfControl {
    public interface ISupportedLanguages {

        #region | Variables |

        /// <summary>
        /// Are there multiple national annex available.
        /// </summary>
        bool MultipleAnnexes { get; }

        #endregion

        #region | Interface |

        IEnumerable<LanguageViewModel> GetLanguages();

        #endregion

    }
}
