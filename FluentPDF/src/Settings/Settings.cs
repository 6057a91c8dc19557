/*
 * Central settings object: the constructor creates one instance of each sub-settings class for the
 * given builder and exposes them as properties. It also holds the language, the program version
 * and two print flags. Close installs the collected open-action JavaScript, then asks the header
 * settings to add page numbers.
 */
using System;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Settings.Decimals;
using FluentPDF.Settings.Header;
using FluentPDF.Settings.Javascript;
using FluentPDF.Settings.ProjectInformation;
using FluentPDF.Settings.Sections;
using FluentPDF.Settings.Sizes;

namespace FluentPDF.Settings
{
    using Languages = FluentPDF.Enum.Languages;

    internal class Settings: ISettings
    {
        private readonly HeaderSettings headerSettings;
        private readonly JavaScriptOpenActionSettings javaScriptCommands;
        private string programVersion;
        /// <summary>
        /// English (GB) by default; Languages here is the enum alias declared above.
        /// FileInformation turns this name into the culture used for the print date.
        /// </summary>
        private Languages translationLanguage = Languages.enGB;
        private bool printToolTips = true;
        private bool printLayerButtons= true;

        internal Settings(iTextBuilder pdfBuilder)
        {
            // The builder's header is cleared first and reassigned only at the end, once
            // headerSettings exists, because the new HeaderBuilder takes it as an argument.
            // HeaderSettings.Build later replaces it and registers it for page events.
            pdfBuilder.HeaderBuilder = null;
            Decimal = new DecimalSettings();
            Sizes = new Sizes.Sizes(pdfBuilder);
            Section = new SectionSettings(); 
            CompanyInformation = new CompanyInformation();
            headerSettings = new HeaderSettings(pdfBuilder);
            javaScriptCommands = new JavaScriptOpenActionSettings(pdfBuilder);
            pdfBuilder.HeaderBuilder = new HeaderBuilder(pdfBuilder, headerSettings);
        }

        public IDecimalSettings Decimal { get; }

        public ISizes Sizes { get; }

        public ISectionSettings Section { get; }

        public ICompanyInformation CompanyInformation { get; }

        public IHeaderSettings Header => headerSettings;

        public IJavaScriptOpenActionSettings JavaScriptCommands => javaScriptCommands;

        public ISettings SetLanguage(Languages language)
        {
            translationLanguage = language;
            return this;
        }

        public ISettings SetProgramVersion(string inputProgramVersion)
        {
            programVersion = inputProgramVersion;
            return this;
        }

        public ISettings SetPrintToolTips(bool inputPrintToolTips)
        {
            printToolTips = inputPrintToolTips;
            return this;
        }

        public ISettings SetPrintLayerButtons(bool inputPrintLayerButtons)
        {
            printLayerButtons = inputPrintLayerButtons;
            return this;
        }

        public Languages GetLanguage()
        {
            return translationLanguage;
        }

        public string GetProgramVersion()
        {
            // Null until SetProgramVersion is called.
            return programVersion;
        }

        public bool GetPrintToolTips()
        {
            return printToolTips;
        }

        public bool GetPrintLayerButtons()
        {
            return printLayerButtons;
        }

        internal void Close()
        {
            javaScriptCommands.AddCatalog();
            headerSettings.AddNumberOfPages();
        }
    }
}
