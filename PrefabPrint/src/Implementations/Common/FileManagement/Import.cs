/*
 * Imports a project file on a worker thread and then puts the application in a state where the
 * imported data and results can be shown. The public call stores the path and starts the worker,
 * which is tied to a progress dialog. The worker reads the file by extension: a .struxml model is
 * converted and its point and line loads are assigned, while a .pfp file is loaded straight into
 * the unit of work. Flags set during reading decide in ImportResults how redistribution is chosen
 * and whether plastic optimization or a result refresh follows.
 */
using System;
using System.Linq;
using System.Threading;
using Common.DataModels;
using Common.FileManagement;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.ViewModels;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.Converter;
using Domain.Converter.Results;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Element;
using Domain.Services.Loads;
using Domain.UnitOfWork;
using PrefabPrint.Converters.FEMDesignResults;
using PrefabPrint.Dialogs.ElementImport;
using PrefabPrint.PlasticOptimization;
using PribeDex.Eyeshot_src.ViewModels;

namespace PrefabPrint.Implementations.Common.FileManagement
{
    public class Import : IImport
    {
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

        private readonly IUnitOfWork unitOfWork;
        private readonly IConvertStruXML convertStruXML;
        private readonly IDatabaseStruXML databaseStruXML;
        private readonly IDatabaseDimension databaseDimension;
        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly IFileLocations fileLocations;
        private readonly IFEMResults femResults;
        private readonly IDimensionResults dimensionResults;
        private readonly IElementService elementService;
        private readonly IAssignLoads assignLoads;
        private readonly ApplicationViewModel applicationViewModel;
        private readonly OptimizationPlastic optimizationPlastic;

        /// <summary>
        /// Created on the calling thread and then used by the worker to report each step, so it
        /// must exist before the worker starts.
        /// </summary>
        private DialogImportStruXML dialogImportStruXML;
        /// <summary>
        /// Reset to false on each public import and set true only when the .struxml read finds the
        /// same project GUID as before. When true, it keeps the stored file path and the
        /// redistribution setting from being overwritten.
        /// </summary>
        private bool sameFEMDesignFile;
        private bool struXMLFilePathExist;
        private string filePath;
        /// <summary>
        /// Set by ReadFile from the extension. For any other extension neither branch runs, so this
        /// flag keeps the value from the previous import.
        /// </summary>
        private bool isFromFEMDesign;

        public Import(IUnitOfWork unitOfWork, IConvertStruXML convertStruXML, IDatabaseStruXML databaseStruXML,
            IDatabaseDimension databaseDimension, IDefaultFileLocations defaultFileLocations, IFileLocations fileLocations,
            IFEMResults femResults, IDimensionResults dimensionResults, IElementService elementService, IAssignLoads assignLoads,
            ApplicationViewModel applicationViewModel, OptimizationPlastic optimizationPlastic)
        {
            this.unitOfWork = unitOfWork;
            this.convertStruXML = convertStruXML;
            this.databaseStruXML = databaseStruXML;
            this.databaseDimension = databaseDimension;
            this.defaultFileLocations = defaultFileLocations;
            this.fileLocations = fileLocations;
            this.femResults = femResults;
            this.dimensionResults = dimensionResults;
            this.elementService = elementService;
            this.assignLoads = assignLoads;
            this.applicationViewModel = applicationViewModel;
            this.optimizationPlastic = optimizationPlastic;
        }

        /// <summary>
        /// Returns true as soon as the worker thread is started; failures during reading are
        /// reported through the dialog and the log.
        /// </summary>
        public bool ImportFile(string filePath)
        {
            this.filePath = filePath;
            sameFEMDesignFile = false;
            ImportFile();
            return true;
        }

        private void ImportFile()
        {
            IoC.UI.CloseAllDialogs();
            dialogImportStruXML = new DialogImportStruXML(unitOfWork);

            // The thread is handed to the dialog only after it starts, so cancelling the dialog
            // ends the import.
            Thread importThread = new Thread(ImportElements);
            importThread.Start();
            dialogImportStruXML.SetThisThreadToBeKilledIfDialogIsCanceled(importThread);
        }

        private void ImportElements()
        {
            try
            {
                ReadFile();

                if (!sameFEMDesignFile)
                {
                    defaultFileLocations.FilePath = filePath;
                }

                dialogImportStruXML.FinishedReadingMessage();
                if (isFromFEMDesign)
                {
                    dialogImportStruXML.FinishFEMDesignResults();
                }

                ImportResults();
            }
            catch (Exception exception)
            {
                // Any failure in reading or in result handling ends up here. The message goes into
                // the import progress dialog, which is marked complete, and the full exception
                // text is logged.
                DialogProgressBoxViewModel dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
                dialogProgressBoxViewModel.MessageStringBuilder.Clear().Append(exception.Message);
                dialogProgressBoxViewModel.ProgressValue = 100;
                IoC.Logger.Error(exception.ToString());
            }
        }

        private void ImportResults()
        {
            if (!isFromFEMDesign)
            {
                // The model's 3D build and its preview picture, which the report's front page
                // waits for, are made on each load, whether or not the viewer page is opened.
                IoC.Get<EyeshotVM>().Initialize();
                applicationViewModel.GoToPage(applicationViewModel.CurrentPage, true);

                // The OK label replaces the cancel text and progress is set to 100, leaving the
                // dialog in a finished state for the user to close.
                DialogProgressBoxViewModel dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
                dialogProgressBoxViewModel.CancelText = defaultLanguage.Ok.ToUpperInvariant();
                dialogProgressBoxViewModel.ProgressValue = 100;
            }
            else
            {
                //Init plastic Optimization
                while (IoC.UI.GetProgressDialogViewModel("ImportFile", 1000) is null)
                {
                    // Polls every 100 ms until the import progress dialog exists, because the
                    // steps below expect it.
                    Thread.Sleep(100);
                }

                // The ElasticityClass compression zone forces the FEMDesign type. Otherwise a new
                // project takes its type from the prefab settings, while a reload of the same
                // project keeps its stored type.
                if (unitOfWork.OtherProjectInformationRepository.GetCompressionZoneEnum() ==
                    CompressionZoneEnum.ElasticityClass)
                {
                    unitOfWork.OtherProjectInformationRepository.SetRedistributionType(RedistributionTypeEnum.FEMDesign);
                }
                else if (!sameFEMDesignFile)
                {
                    unitOfWork.OtherProjectInformationRepository.SetRedistributionType(
                        unitOfWork.PrefabSettingsRepository.GetRedistributionType());
                }

                // Any horizontal plane holding physical elements, any non-truss bar or any
                // fictitious bar overrides the choice above and forces the FEMDesign type.
                if (elementService.GetUniquePlanesWithPhysicalElements()
                        .Any(plane => plane.IsHorizontalPlane()) ||
                    unitOfWork.BarRepository.GetAllWhichIsNotTrusses().Any() ||
                    unitOfWork.FictitiousBarRepository.GetAll().Any())
                {
                    unitOfWork.OtherProjectInformationRepository.SetRedistributionType(RedistributionTypeEnum.FEMDesign);
                }

                // Plastic optimization runs only for a type other than FEMDesign; with FEMDesign
                // the dimension results are only refreshed.
                if (unitOfWork.OtherProjectInformationRepository.GetRedistributionType() != RedistributionTypeEnum.FEMDesign)
                {
                    optimizationPlastic.Optimize();
                }
                else
                {
                    dimensionResults.RefreshDimensionResults();
                }

                IoC.Get<EyeshotVM>().Initialize();
                applicationViewModel.GoToPage(applicationViewModel.CurrentPage, true);
            }
        }

        private void ReadFile()
        {
            struXMLFilePathExist = true;
            // The extension is compared in lower case, so .StruXML and .PFP are accepted too.
            switch (System.IO.Path.GetExtension(filePath)?.ToLower())
            {
                case ".struxml":
                {
                    StruXMLFileFormat();
                    isFromFEMDesign = true;
                    break;
                }

                case ".pfp":
                {
                    long fileSize = new System.IO.FileInfo(filePath).Length;
                    dialogImportStruXML.ReadPREFABPrint(fileSize);
                    DimensionFileFormat();
                    isFromFEMDesign = false;
                    dialogImportStruXML.FinishPREFABPrint();
                    break;
                }
            }
        }

        public void StruXMLFileFormat()
        {
            long fileSize = new System.IO.FileInfo(filePath).Length;
            struXMLFilePathExist = databaseStruXML.Initialize(filePath);
            int version = databaseStruXML.GetProjectVersion();
            // The temp directory is read from the KERNEL/temp entry of an ini file whose folder
            // depends on the project version. If that entry is not found, it falls back to a
            // version-named folder under the system temp path.
            fileLocations.FEMDesignTempDirectory = INIClass.ReadValue("KERNEL", "temp", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + $"\\Pribedex\\FEM-Design {version}\\FEMData\\fdsys.ini", System.IO.Path.GetTempPath() + $"PribeDex\\FEM-Design {version}");
            dialogImportStruXML.ReadStruXML(fileSize, femResults.GetFileSize());
            // If the database could not be initialized, the method returns before converting
            // anything, but ReadFile still marks the import as .struxml.
            if (!struXMLFilePathExist)
            {
                return;
            }
            // The GUID is captured before ImportData replaces the project data, so the check at
            // the end can tell whether the same project was loaded again.
            System.Guid oldGuid = unitOfWork.OtherProjectInformationRepository.GetGuid();
            unitOfWork.ImportData(convertStruXML.Convert());
            unitOfWork.Size = fileSize;
            // Taken before assignLoads runs, so this list holds the point loads as they were
            // assigned in the converted data.
            System.Collections.Generic.List<IPointLoad> pointLoads =
                unitOfWork.PointLoadRepository.GetAllLoadsAssignedToElement().ToList();
            elementService.SetStoreyForElementsWithNone();
            dialogImportStruXML.FinishReadStruXML();
            dialogImportStruXML.AssignPointLoads(fileSize);
            assignLoads.PointLoads();
            dialogImportStruXML.FinishAssigningPointLoadsStruXML();
            dialogImportStruXML.AssignLineLoads(fileSize);
            assignLoads.LineLoads();
            dialogImportStruXML.FinishAssignLineLoads();

            // Results are read only when the file is Calculation.struxml in the temp directory,
            // compared by full path and ignoring case.
            if (string.Equals(System.IO.Path.GetFullPath(filePath), System.IO.Path.GetFullPath(fileLocations.TempDirectory + "\\Calculation.struxml"),
                StringComparison.OrdinalIgnoreCase))
            {
                dialogImportStruXML.ReadFEMDesignResults();
                femResults.GetFEMResults(pointLoads);
            }

            // The import counts as a reload only when a GUID was stored before and the imported
            // data carries the same one.
            if (oldGuid != System.Guid.Empty && unitOfWork.OtherProjectInformationRepository.GetGuid() == oldGuid)
            {
                sameFEMDesignFile = true;
            }
        }

        public void DimensionFileFormat()
        {
            // Hands the whole context to the unit of work; unlike the .struxml path, no loads are
            // reassigned and no results are read.
            databaseDimension.Initialize(filePath);
            var dimensionContext = databaseDimension.GetContext();

            unitOfWork.ImportData(dimensionContext);
        }

        private bool IsSameFile(DimensionContext dimensionContext)
        {
            if (dimensionContext.OtherProjectInformation.Guid == System.Guid.Empty)
            {
                return false;
            }

            return unitOfWork.OtherProjectInformationRepository.GetGuid() == dimensionContext.OtherProjectInformation.Guid;
        }
    }
}
