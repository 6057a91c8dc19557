/*
 * Saves the unit of work's exported data through databaseDimension, choosing the route from the
 * file extension. ExportFile sends ".pfp" paths straight to DimensionFileFormat, which passes
 * unitOfWork.ExportData() to databaseDimension.Save. ".struxml" paths go to StruXMLFileFormat,
 * which asks for a target through a save dialog and then saves to the chosen path with that same
 * DimensionFileFormat call.
 */
using System;
using System.IO;
using Common.FileManagement;
using Common.FileManagement.SupportedFile;
using Common.InversionOfControl.Base;
using Common.Language.SaveFileControl;
using Common.ViewModels.Dialogs.Save;
using Domain.File.IO;
using Domain.UnitOfWork;

namespace PrefabPrint.Implementations.Common.FileManagement
{
    /// <summary>
    /// Code behind when saving a file.
    /// </summary>
    public class Export : IExport
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IDatabaseDimension databaseDimension;
        private readonly ISupportedFileTypes supportedFileTypes;
        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly SaveFileControlLanguage saveFileControlLanguage = new SaveFileControlLanguage();
        public Export(IUnitOfWork unitOfWork, IDatabaseDimension databaseDimension, ISupportedFileTypes supportedFileTypes, IDefaultFileLocations defaultFileLocations)
        {
            this.unitOfWork = unitOfWork;
            this.databaseDimension = databaseDimension;
            this.supportedFileTypes = supportedFileTypes;
            this.defaultFileLocations = defaultFileLocations;
        }

        public bool ExportFile(string filePath)
        {
            // GetExtension keeps the leading dot, and lowercasing lets "Model.PFP" match ".pfp". A
            // null path gives a null extension, which falls to the default arm and returns false
            // like any other extension.
            return Path.GetExtension(filePath)?.ToLower() switch
            {
                ".struxml" => StruXMLFileFormat(filePath),
                ".pfp" => DimensionFileFormat(filePath),
                _ => false
            };
        }

        public bool DimensionFileFormat(string filePath)
        {
            databaseDimension.Save(filePath, unitOfWork.ExportData());
            return true;
        }

        public bool StruXMLFileFormat(string filePath)
        {
            // The save target comes from the dialog, not from the filePath argument.
            string file_path = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel
            {
                Filters = supportedFileTypes.Export(),
                Title = saveFileControlLanguage.SaveAs
            });

            // A null or empty dialog result saves nothing and returns false; only a completed save
            // updates the default file path.
            if (!string.IsNullOrEmpty(file_path))
            {
                DimensionFileFormat(file_path);
                defaultFileLocations.FilePath = file_path;
                return true;
            }

            return false;
        }
    }
}
