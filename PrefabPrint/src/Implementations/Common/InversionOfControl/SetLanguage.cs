/*
 * Switches both language resource sets to one culture built from the chosen tag.
 */
using System.Globalization;
using System.Threading.Tasks;
using Common.InversionOfControl;
using Common.Language;
using Common.Language.Default;
using Common.ViewModels.Language;
using Domain.Language;

namespace PrefabPrint.Implementations.Common.InversionOfControl
{
    public class SetLanguage : ISetLanguage
    {
        private readonly DomainLanguage domainLanguage = new DomainLanguage();
        private readonly CommonLanguage defaultCultureResources = new CommonLanguage();

        public async Task ChangeLanguageAsync(LanguageViewModel language)
        {
            domainLanguage.ChangeCulture(new CultureInfo(language.LanguageTag));
            defaultCultureResources.ChangeCulture(new CultureInfo(language.LanguageTag));
            
            // The short delay gives the method an awaited step, so the returned task finishes
            // after the culture change.
            await Task.Delay(1);
        }
    }
}
