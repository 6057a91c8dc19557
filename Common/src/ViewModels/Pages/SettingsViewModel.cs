/*
 * Exposes the user's stored settings to the settings page. Most properties have no field: their
 * getters read the data service, and their setters go through Save, which updates the service,
 * saves it and raises PropertyChanged, so the page always shows the stored value. The language is
 * the exception: it is kept in a field and is also applied to the program when it changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Language.Settings;
using Common.Services.Settings;
using Common.ViewModels.Base;
using Common.ViewModels.Dialogs.Open;
using Common.ViewModels.Language;

namespace Common.ViewModels.Pages
{
    /// <summary>
    /// The user's settings page. Creating it shows the program in the language the user saved
    /// (none saved keeps the default). Each change is saved at once.
    /// </summary>
    public sealed class SettingsViewModel : BaseViewModel
    {
        private readonly IDataServiceSettings dataServiceSettings;
        private readonly ISetLanguage setLanguage;
        private readonly SettingsLanguage settingsLanguage = new SettingsLanguage();
        private LanguageViewModel selectedLanguage;

        public SettingsViewModel(IDataServiceSettings dataServiceSettings, ISupportedLanguages supportedLanguages, ISetLanguage setLanguage)
        {
            this.dataServiceSettings = dataServiceSettings;
            this.setLanguage = setLanguage;
            // The list is built once, so the saved tag is matched against the same objects the
            // page binds to.
            Languages = supportedLanguages.GetLanguages().ToList();
            // Writes the field rather than the property, so startup neither saves settings nor
            // raises a change. A saved tag that no listed language has leaves the field null and
            // the language unchanged.
            selectedLanguage = Languages.FirstOrDefault(x => x.LanguageTag == dataServiceSettings.GetLanguage());
            if (SelectedLanguage != null)
                setLanguage.ChangeLanguageAsync(SelectedLanguage);
        }

        public IEnumerable<LanguageViewModel> Languages { get; }

        public LanguageViewModel SelectedLanguage
        {
            get => selectedLanguage;
            set
            {
                selectedLanguage = value;
                // Inside this setter, CallerMemberName passes "SelectedLanguage" to Save; a null
                // value throws when its tag is read.
                Save(() => dataServiceSettings.UpdateLanguage(value.LanguageTag));
                setLanguage.ChangeLanguageAsync(value);
            }
        }

        /// <summary>
        /// The setters do not compare with the old value, so setting the same value still saves.
        /// Example: setting DarkTheme to true calls UpdateTheme(true), then Save, then raises
        /// PropertyChanged for DarkTheme.
        /// </summary>
        public bool DarkTheme { get => dataServiceSettings.GetTheme(); set => Save(() => dataServiceSettings.UpdateTheme(value)); }
        public bool ShortCutAndHelpersToolTip { get => dataServiceSettings.GetShortCutAndHelpersToolTip(); set => Save(() => dataServiceSettings.UpdateShortCutAndHelpersToolTip(value)); }
        public string CompanyName { get => dataServiceSettings.GetCompanyName(); set => Save(() => dataServiceSettings.UpdateCompanyName(value)); }
        public string CompanyAddress { get => dataServiceSettings.GetCompanyAddress(); set => Save(() => dataServiceSettings.UpdateCompanyAddress(value)); }
        public string CompanyZipCode { get => dataServiceSettings.GetCompanyZipCode(); set => Save(() => dataServiceSettings.UpdateCompanyZipCode(value)); }
        public string CompanyTown { get => dataServiceSettings.GetCompanyTown(); set => Save(() => dataServiceSettings.UpdateCompanyTown(value)); }
        public string CompanyPhoneNumber { get => dataServiceSettings.GetCompanyPhoneNumber(); set => Save(() => dataServiceSettings.UpdateCompanyPhoneNumber(value)); }
        public string CompanyWebsite { get => dataServiceSettings.GetCompanyWebsite(); set => Save(() => dataServiceSettings.UpdateCompanyWebsite(value)); }
        public string CompanyLogoFilePath { get => dataServiceSettings.GetCompanyLogoFilePath(); set => Save(() => dataServiceSettings.UpdateCompanyLogoFilePath(value)); }
        public string UserFullName { get => dataServiceSettings.GetUserFullName(); set => Save(() => dataServiceSettings.UpdateUserFullName(value)); }
        public string UserInitials { get => dataServiceSettings.GetUserInitials(); set => Save(() => dataServiceSettings.UpdateUserInitials(value)); }
        public string UserEmail { get => dataServiceSettings.GetUserEmail(); set => Save(() => dataServiceSettings.UpdateUserEmail(value)); }
        public string UserPhoneNumber { get => dataServiceSettings.GetUserPhoneNumber(); set => Save(() => dataServiceSettings.UpdateUserPhoneNumber(value)); }
        public bool OpenPdf { get => dataServiceSettings.GetOpenPdf(); set => Save(() => dataServiceSettings.UpdateOpenPdf(value)); }
        public bool OpenExcel { get => dataServiceSettings.GetOpenExcel(); set => Save(() => dataServiceSettings.UpdateOpenExcel(value)); }
        public bool OpenStruXML { get => dataServiceSettings.GetOpenStruXML(); set => Save(() => dataServiceSettings.UpdateOpenStruXML(value)); }

        /// <summary>
        /// A cancelled dialog gives an empty path and keeps the logo.
        /// </summary>
        public ICommand ChangeLogoCommand => new RelayCommand(() =>
        {
            // settingsLanguage supplies the dialog title in the current language.
            string path = IoC.UI.OpenFileDialog(new OpenFileDialogViewModel { Title = settingsLanguage.ChangeLogo });
            if (!string.IsNullOrEmpty(path))
                CompanyLogoFilePath = path;
        });

        /// <summary>
        /// Null is passed to the data service as the logo path and saved.
        /// </summary>
        public ICommand DeleteLogoCommand => new RelayCommand(() => CompanyLogoFilePath = null);

        private void Save(Action update, [CallerMemberName] string propertyName = null)
        {
            // The update runs before Save so the new value is what gets written. The notice comes
            // last so bindings re-read the getter after the store holds the new value.
            update();
            dataServiceSettings.Save();
            OnPropertyChanged(propertyName);
        }
    }
}
