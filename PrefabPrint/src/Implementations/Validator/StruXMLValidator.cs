/*
 * Gathers the reasons a loaded struxml file is not supported, namely the caller's error message
 * and the presence of panels or surface supports, and shows them together in one message box. The
 * method only reports; it returns true in every case.
 */
using System.Linq;
using System.Text;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.File.IO;
using Domain.Language.ImportStruXML;
using Domain.Validation;

namespace PrefabPrint.Implementations.Validator
{
    public class StruXMLValidator : IStruXMLValidator
    {
        private readonly IDatabaseStruXML databaseStruXML;
        private readonly ImportStruXMLLanguage importStruXMLLanguage = new ImportStruXMLLanguage();
        /// <summary>
        /// Recreated at the start of each IsFileValid call, so lines from an earlier file never
        /// carry over.
        /// </summary>
        private StringBuilder errors;

        public StruXMLValidator(IDatabaseStruXML databaseStruXML)
        {
            this.databaseStruXML = databaseStruXML;
        }

        public bool IsFileValid(string errorMessage)
        {
            errors = new StringBuilder();

            if (!string.IsNullOrWhiteSpace(errorMessage))
                errors.AppendLine(errorMessage);

            // Each feature found adds one line under the "not supported" heading; for example,
            // panels present with a blank error message yields a single "Profiled walls and
            // plates" line.
            if (databaseStruXML.GetPanels().Any())
                errors.AppendLine("Profiled walls and plates");

            if (databaseStruXML.GetSurfaceSupports().Any())
                errors.AppendLine("Surface supports");

            if (0 < errors.Length)
            {
                var viewModel = new MessageBoxDialogViewModel
                {
                    Title = importStruXMLLanguage.Error,
                };
                viewModel.MessageStringBuilder.AppendLine($"{importStruXMLLanguage.NotSupported}:").Append(errors);
                IoC.UI.ShowMessageThreadSafe(viewModel);
            }

            return true;
        }
    }
}
