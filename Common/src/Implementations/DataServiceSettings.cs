using System.Collections.Generic;
using Common.File.IO.Settings;
using Common.Models.RecentFiles;
using Common.Models.Settings;
using Common.Services.Settings;

namespace Common.Implementations
{
    /// <summary>
    /// The user's settings as loaded by IDatabaseSettings; updates change them in memory until
    /// Save writes them. The recent files are saved at once.
    /// </summary>
    public sealed class DataServiceSettings : IDataServiceSettings
    {
        private readonly IDatabaseSettings databaseSettings;
        private readonly IDatabaseRecentFiles databaseRecentFiles;
        private readonly ISettings settings;

        public DataServiceSettings(IDatabaseSettings databaseSettings, IDatabaseRecentFiles databaseRecentFiles)
        {
            this.databaseSettings = databaseSettings;
            this.databaseRecentFiles = databaseRecentFiles;
            settings = databaseSettings.GetSettings();
        }

        public bool GetTheme() => settings.DarkTheme;
        public void UpdateTheme(bool darkTheme) => settings.DarkTheme = darkTheme;
        public bool GetShortCutAndHelpersToolTip() => settings.ShortCutAndHelpersToolTip;
        public void UpdateShortCutAndHelpersToolTip(bool shortCutAndHelpersToolTip) => settings.ShortCutAndHelpersToolTip = shortCutAndHelpersToolTip;
        public string GetLanguage() => settings.LanguageSelectedValue;
        public void UpdateLanguage(string language) => settings.LanguageSelectedValue = language;
        public void Save() => databaseSettings.Save(settings);
        public void UpdateOpenPdf(bool openPdf) => settings.OpenPdf = openPdf;
        public bool GetOpenPdf() => settings.OpenPdf;
        public void UpdateOpenExcel(bool openExcel) => settings.OpenExcel = openExcel;
        public bool GetOpenExcel() => settings.OpenExcel;
        public void UpdateOpenStruXML(bool openStruXML) => settings.OpenStruXML = openStruXML;
        public bool GetOpenStruXML() => settings.OpenStruXML;
        public string GetCompanyName() => settings.CompanyName;
        public void UpdateCompanyName(string companyName) => settings.CompanyName = companyName;
        public string GetCompanyAddress() => settings.CompanyAddress;
        public void UpdateCompanyAddress(string companyAddress) => settings.CompanyAddress = companyAddress;
        public string GetCompanyZipCode() => settings.CompanyZipCode;
        public void UpdateCompanyZipCode(string companyZipCode) => settings.CompanyZipCode = companyZipCode;
        public string GetCompanyTown() => settings.CompanyTown;
        public void UpdateCompanyTown(string companyTown) => settings.CompanyTown = companyTown;
        public string GetCompanyPhoneNumber() => settings.CompanyPhoneNumber;
        public void UpdateCompanyPhoneNumber(string companyPhoneNumber) => settings.CompanyPhoneNumber = companyPhoneNumber;
        public string GetCompanyWebsite() => settings.CompanyWebsite;
        public void UpdateCompanyWebsite(string companyWebsite) => settings.CompanyWebsite = companyWebsite;
        public string GetCompanyLogoFilePath() => settings.CompanyLogoFilePath;
        public void UpdateCompanyLogoFilePath(string companyLogoFilePath) => settings.CompanyLogoFilePath = companyLogoFilePath;
        public string GetUserFullName() => settings.UserFullName;
        public void UpdateUserFullName(string userFullName) => settings.UserFullName = userFullName;
        public string GetUserInitials() => settings.UserInitials;
        public void UpdateUserInitials(string userInitials) => settings.UserInitials = userInitials;
        public string GetUserEmail() => settings.UserEmail;
        public void UpdateUserEmail(string userEmail) => settings.UserEmail = userEmail;
        public string GetUserPhoneNumber() => settings.UserPhoneNumber;
        public void UpdateUserPhoneNumber(string userPhoneNumber) => settings.UserPhoneNumber = userPhoneNumber;

        public IEnumerable<RecentFile> GetRecentFiles() => databaseRecentFiles.GetRecentFilesSettings().RecentFiles;

        /// <summary>
        /// Puts the file first in the list (once); false when the path is empty.
        /// </summary>
        public bool AddRecentFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return false;

            var recentFiles = databaseRecentFiles.GetRecentFilesSettings();
            recentFiles.RecentFiles.RemoveAll(x => x.FilePath == filePath);
            recentFiles.RecentFiles.Insert(0, new RecentFile { FilePath = filePath });
            databaseRecentFiles.Save(recentFiles);
            return true;
        }

        public void RemoveRecentFile(string filePath)
        {
            var recentFiles = databaseRecentFiles.GetRecentFilesSettings();
            recentFiles.RecentFiles.RemoveAll(x => x.FilePath == filePath);
            databaseRecentFiles.Save(recentFiles);
        }
    }
}
