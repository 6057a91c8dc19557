/*
 * Answers whether a PDF should open after printing by passing through the stored setting from the
 * data service settings.
 */
using Common.Services.Settings;
using FluentPDF.Settings;

namespace PrefabPrint.Implementations.FluentPDF.Settings
{
    public class OpenAfterPrintSettings : IOpenAfterPrintSettings
    {
        private readonly IDataServiceSettings dataServiceSettings;

        public OpenAfterPrintSettings(
            IDataServiceSettings dataServiceSettings
            )
        {
            this.dataServiceSettings = dataServiceSettings;
        }

        /// <summary>
        /// Asks the settings service on every call instead of keeping the value here.
        /// </summary>
        public bool OpenPdfAfterClose()
        {
            return dataServiceSettings.GetOpenPdf();
        }
    }
}
