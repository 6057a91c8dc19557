/*
 * Provides the three selectable interface languages with the culture tags that SetLanguage turns
 * into CultureInfo objects. MultipleAnnexes has no setter or initializer, so it always reads
 * false.
 */
using System.Collections.Generic;
using Common.InversionOfControl;
using Common.ViewModels.Language;

namespace PrefabPrint.Implementations.Common.InversionOfControl
{
    public class SupportedLanguages : ISupportedLanguages
    {
        public IEnumerable<LanguageViewModel> GetLanguages()
        {
            return new List<LanguageViewModel>
            {
                new LanguageViewModel() { Language = "Dansk", LanguageTag = "da-DK" },
                new LanguageViewModel() { Language = "English", LanguageTag = "en-GB" },
                new LanguageViewModel() { Language = "Svenska", LanguageTag = "sv-SE" }
            };
        }

        public bool MultipleAnnexes { get; }
    }
}
