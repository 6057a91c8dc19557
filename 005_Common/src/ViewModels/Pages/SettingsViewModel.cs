using System.Linq;
using Common.InversionOfControl;
using Common.Services.Settings;
using Common.ViewModels.Base;
using Common.ViewModels.Language;

namespace Common.ViewModels.Pages
{
    /// <summary>
    /// The user's settings page. Creating it shows the program in the language the user saved
    /// (none saved keeps the default).
    /// </summary>
    public sealed class SettingsViewModel : BaseViewModel
    {
        public SettingsViewModel(IDataServiceSettings dataServiceSettings, ISupportedLanguages supportedLanguages, ISetLanguage setLanguage)
        {
            SelectedLanguage = supportedLanguages.GetLanguages().FirstOrDefault(x => x.LanguageTag == dataServiceSettings.GetLanguage());
            if (SelectedLanguage != null)
                setLanguage.ChangeLanguageAsync(SelectedLanguage);
        }

        public LanguageViewModel SelectedLanguage { get; }
    }
}
