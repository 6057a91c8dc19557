/*
 * Document-wide settings: language, program version, tooltip printing and layer button printing
 * each have a chained setter and a matching getter, and six settings groups are exposed as
 * properties.
 */
using System;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Settings.Header;
using FluentPDF.Settings.Javascript;
using FluentPDF.Settings.ProjectInformation;
using FluentPDF.Settings.Sections;
using FluentPDF.Settings.Sizes;
using FluentPDF.File;
using FluentPDF.Settings.Decimals;

namespace FluentPDF.Settings
{
    using Languages = FluentPDF.Enum.Languages;

    public interface ISettings : IFluentInterface
    {
        ISettings SetLanguage(Languages language);
        ISettings SetProgramVersion(string programVersion);
        ISettings SetPrintToolTips(bool printToolTips);
        ISettings SetPrintLayerButtons(bool printLayerButtons);

        /// <summary>
        /// Each group property has only a getter; a group is changed through its own methods.
        /// </summary>
        IDecimalSettings Decimal { get; }
        ISizes Sizes { get; }
        ISectionSettings Section { get; }
        ICompanyInformation CompanyInformation { get; }
        IHeaderSettings Header { get; }
        IJavaScriptOpenActionSettings JavaScriptCommands { get; }

        Languages GetLanguage();
        string GetProgramVersion();
        bool GetPrintToolTips();
        bool GetPrintLayerButtons();
    }
}
