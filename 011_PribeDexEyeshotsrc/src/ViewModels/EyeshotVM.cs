using System.IO;
using Common.ViewModels.Base;
using Domain.File.IO;
using Domain.Services.Selector;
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
    }
}
