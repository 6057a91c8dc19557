using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.FileManagement.SupportedFile;
using Common.InversionOfControl.Base;
using Common.ViewModels.Base;
using Common.ViewModels.Dialogs.Save;
using Domain.File.IO;
using Domain.License;
using Domain.Services.Excel;
using Domain.Services.LoadCombinations;
using Domain.Services.Print.Shells;
using Domain.Services.Selector;
using Domain.Services.StruXML;
using Domain.UnitOfWork;
using PribeDex.Eyeshot_src.Command;
using PribeDex.Eyeshot_src.Helpers;
using PribeDex.Eyeshot_src.Selection;
using PribeDex.Eyeshot_src.ViewModels.TreeBrowser;
using PribeDex.Eyeshot_src.ViewPort;

namespace PribeDex.Eyeshot_src.ViewModels
{
    /// <summary>
    /// The 3D viewer page: builds the project tree and the viewport's model, and tells when the
    /// preview image of the model has been saved.
    /// </summary>
    public class EyeshotVM : BaseViewModel
    {
        private readonly ProjectManagerCommandHandler commandHandler;
        private readonly ElementHandler elementHandler;
        private readonly EyeshotProjectData eyeshotProjectData;
        private readonly ModelBuilderLoadModel modelBuilderLoadModel;
        private readonly IFileLocations fileLocations;
        private ModelBuilderWorker modelBuilderWorker;

        public EyeshotVM(ProjectManagerCommandHandler commandHandler, ElementHandler elementHandler, IUnitOfWork unitOfWork,
            IBuildingSelector buildingSelector, EyeshotProjectData eyeshotProjectData, ModelBuilderLoadModel modelBuilderLoadModel,
            IFileLocations fileLocations)
        {
            this.commandHandler = commandHandler;
            this.elementHandler = elementHandler;
            this.eyeshotProjectData = eyeshotProjectData;
            this.modelBuilderLoadModel = modelBuilderLoadModel;
            this.fileLocations = fileLocations;
            Viewport = new ViewportVM(commandHandler, elementHandler, unitOfWork, buildingSelector, null);
            // The print and export pages' jobs, for the selected elements.
            commandHandler.PrintShellDesignReport.Add(new RelayCommand(() => SaveAs("PDF", "pdf",
                path => IoC.Get<IPrintShells>().SetPath(path).PrintShellDesignReport(SelectedElementGuids()))));
            commandHandler.ExportShellLineEdges.Add(new RelayCommand(() => SaveAs("StruXML", "struxml",
                path => IoC.Get<IStruXMLConverter>().SetPath(path).ShellsEdgeConnectionsResult().ElementGuidSelection(SelectedElementGuids()))));
            commandHandler.ExportGeometryToExcel.Add(new RelayCommand(() => SaveAs("Excel", "xlsx",
                path => IoC.Get<IExcelBuilder>().SetFilePath(path).BuildExcelGeometry(SelectedElementGuids()))));
            commandHandler.ExportResultsToExcel.Add(new RelayCommand(() => SaveAs("Excel", "xlsx",
                path => IoC.Get<IExcelBuilder>().SetFilePath(path).BuildExcelResults(SelectedElementGuids()))));
            commandHandler.ExportToStruXML.Add(new RelayCommand(() => SaveAs("StruXML", "struxml",
                path => IoC.Get<IStruXMLConverter>().SetPath(path).Reactions().AllReactions())));
            commandHandler.PrintPlaneSelection.Add(new RelayParameterizedCommand(PrintPlaneSelectionExecute));
        }

        public ViewportVM Viewport { get; }

        /// <summary>
        /// Builds the tree from the unit of work, then builds the model in the background; the
        /// viewport gets its entities, and the preview image is saved, when that work completes.
        /// </summary>
        public void Initialize()
        {
            Viewport.ProjectRoot = new ProjectRootVM(eyeshotProjectData.GetProjectRootData());
            elementHandler.SetElementDictionary(Viewport.ProjectRoot.ElementDictionary);

            Directory.CreateDirectory(fileLocations.EyeshotDirectory);
            modelBuilderWorker = new ModelBuilderWorker(fileLocations.EyeshotDirectory, Viewport.ProjectRoot.Name,
                modelBuilderLoadModel, false, commandHandler.ToggleGridLines.IsChecked);
            Viewport.ImpactViewport.StartWork(modelBuilderWorker);
        }

        public bool IsImageBuild() => modelBuilderWorker != null && modelBuilderWorker.IsImageBuild();

        /// <summary>
        /// As the print page: the licence first, then a calculated load combination to print.
        /// </summary>
        private static bool CanPrint() =>
            IoC.Get<ILicenseHandlerFlex>().CheckLicense() && IoC.Get<ILoadCombinationService>().AnyCalculatedToPrint();

        private List<Guid> SelectedElementGuids() => elementHandler.GetSelectionData().Select(x => x.ElementGuid).ToList();

        /// <summary>
        /// As the export page: once the checks pass, the chosen file is handed to save; a cancelled
        /// dialog writes nothing.
        /// </summary>
        private void SaveAs(string name, string extension, Action<string> save)
        {
            if (!CanPrint())
            {
                return;
            }

            string filePath = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel
            {
                InitialDirectory = Path.GetDirectoryName(fileLocations.LastFilePath),
                Filters = new List<SupportedFile> { new() { Name = name, Extensions = new List<string> { extension } } }
            });

            if (string.IsNullOrWhiteSpace(filePath))
            {
                return;
            }

            save(filePath);
        }

        /// <summary>
        /// Prints the plane given, as IsolatePlane and SelectPlane take it, or else each plane of the
        /// selected elements, one file per plane.
        /// </summary>
        private void PrintPlaneSelectionExecute(object param)
        {
            if (!CanPrint())
            {
                return;
            }

            IoC.Get<IPrintShells>().PrintPlanesOneByOne(param is global::Common.Geometry.Plane plane
                ? new[] { plane }
                : IoC.Get<IUnitOfWork>().ElementRepository.Get(SelectedElementGuids()).GetUniquePlanes());
        }
    }
}
