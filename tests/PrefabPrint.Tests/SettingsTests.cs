using System.Linq;
using System.Threading.Tasks;
using Common.File.IO.Settings;
using Common.FileManagement;
using Common.Implementations;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Services.Settings;
using Common.ViewModels.Language;
using Common.ViewModels.Pages;
using Domain.File.IO;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// The settings page (job 14) through the view model it binds, with the kernel set up as App
    /// sets it up.
    /// </summary>
    [Collection("Kernel")]
    public class SettingsTests
    {
        [Fact]
        public void TheSettingsPagesChoicesAreSavedApartFromTheProjectDefaultsAndReadBackByTheNextRun()
        {
            AppKernel.SetUp();
            var settings = IoC.Get<IDataServiceSettings>();
            string language = settings.GetLanguage(), company = settings.GetCompanyName();
            bool openPdf = settings.GetOpenPdf();
            var setLanguage = new RecordingSetLanguage();
            var page = NewPage(setLanguage);
            try
            {
                page.SelectedLanguage = page.Languages.Single(x => x.LanguageTag == "sv-SE");
                page.CompanyName = "Example Precast Ltd";
                page.OpenPdf = !openPdf;
                Assert.Same(page.SelectedLanguage, setLanguage.Language);

                // A project default, saved after the user's settings.
                var projectDefaults = IoC.Get<IDatabasePrefabSettings>();
                projectDefaults.Save(projectDefaults.GetSettings());

                var nextRun = new DataServiceSettings(new DatabaseSettings(IoC.Get<IDefaultFileLocations>(), IoC.Get<IFileManager>()), IoC.Get<IDatabaseRecentFiles>());
                Assert.Equal("sv-SE", nextRun.GetLanguage());
                Assert.Equal("Example Precast Ltd", nextRun.GetCompanyName());
                Assert.Equal(!openPdf, nextRun.GetOpenPdf());
            }
            finally
            {
                // Put back for the other tests, whose reports would open, and in Swedish.
                page.OpenPdf = openPdf;
                page.CompanyName = company;
                settings.UpdateLanguage(language);
                settings.Save();
            }
        }

        internal static SettingsViewModel NewPage(ISetLanguage setLanguage)
        {
            return new SettingsViewModel(IoC.Get<IDataServiceSettings>(), IoC.Get<ISupportedLanguages>(), setLanguage);
        }

        /// <summary>
        /// App's SetLanguage refreshes WPF's language providers, which Mono lacks.
        /// </summary>
        internal sealed class RecordingSetLanguage : ISetLanguage
        {
            public LanguageViewModel Language { get; private set; }

            public Task ChangeLanguageAsync(LanguageViewModel language)
            {
                Language = language;
                return Task.CompletedTask;
            }
        }
    }
}
