using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using PribeDex.Eyeshot_src;
using PribeDex.Eyeshot_src.Command;
using PribeDex.Eyeshot_src.Helpers;
using PribeDex.Eyeshot_src.Selection;
using PribeDex.Eyeshot_src.ViewModels;
using PribeDex.Eyeshot_src.ViewModels.TreeBrowser;
using PribeDex.Eyeshot_src.ViewPort;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// The 3D viewer (part 011) on the Eyeshot stand-in, which keeps the layers, visibility and
    /// selection that the viewer gives it. Mono's WinForms needs a display: run under xvfb-run.
    /// </summary>
    [Collection("Kernel")]
    public class ViewerTests
    {
        private const string LevelLayer = "B:1 L:Floor 1";

        [Fact]
        public void TheViewerCommandsChangeWhatTheViewportHoldsVisibleSelectedAndLayered()
        {
            IUnitOfWork unitOfWork = AppKernel.ImportModel(AppKernel.Model);
            var commands = new ProjectManagerCommandHandler();
            var elementHandler = new ElementHandler();
            var viewportVM = new ViewportVM(commands, elementHandler, unitOfWork, IoC.Get<IBuildingSelector>(), null);
            ImpactViewport viewport = viewportVM.ImpactViewport;

            // As EyeshotVM.Initialize and its ModelBuilderWorker do, one step further in: the
            // worker hands the entities to the viewport on WPF's dispatcher, which Mono lacks.
            viewportVM.ProjectRoot = new ProjectRootVM(IoC.Get<EyeshotProjectData>().GetProjectRootData());
            elementHandler.SetElementDictionary(viewportVM.ProjectRoot.ElementDictionary);
            ModelBuilderResult model = new ModelBuilder(IoC.Get<ModelBuilderLoadModel>().LoadModel(), null, null, 0).GenerateModelParallel();
            viewport.AddImpactEntity(model.BlockReferences);
            viewport.AddTextTags(model.Tags);
            viewport.AddFloorEntity(model.FloorsBlockReferences);
            viewport.AddGridLinesEntities(model.GridLinesBlockReferences);
            viewport.ShowGridLines = commands.ToggleGridLines.IsChecked;

            Dictionary<string, int> ids = viewportVM.ProjectRoot.ElementDictionary.Values.ToDictionary(vm => vm.Name, vm => vm.Id);
            // Names of the entities on a layer, found through the tree, so tree and viewport ids agree.
            string[] On(string layer) => viewport.AllEntites.Where(e => e.LayerName == layer)
                .Select(e => viewportVM.ProjectRoot.ElementDictionary[e.Id].Name).OrderBy(x => x).ToArray();
            string[] Selected() => viewport.SelectedEntities.Select(e => viewportVM.ProjectRoot.ElementDictionary[e.Id].Name).OrderBy(x => x).ToArray();
            bool LayerOn(string name) => viewport.Layers.Single(l => l.Name == name).Visible;
            var w1 = viewport.GetEntity(ids["W1"]);

            Assert.Equal(new[] { "C1", "S1", "W1", "W2" }, On(LevelLayer));
            Assert.False(LayerOn("Hidden"));
            Assert.False(LayerOn("Text"));
            Assert.False(LayerOn("Floors"));

            // Chosen in the tree's list, whose items bind IsSelected.
            viewportVM.ProjectRoot.ElementDictionary[ids["W1"]].IsSelected = true;
            commands.Hide.Execute(null);
            Assert.Equal(new[] { "W1" }, Selected());
            Assert.Equal(new[] { "W1" }, On("Hidden"));
            Assert.All(w1.Tags.GetTags(), tag => Assert.Equal("Hidden", tag.LayerName));

            commands.Unhide.Execute(new List<int> { ids["W1"] });
            Assert.Empty(On("Hidden"));
            Assert.All(w1.Tags.GetTags(), tag => Assert.Equal("Text", tag.LayerName));

            commands.Hide.Execute(new List<int> { ids["W1"], ids["W2"] });
            Assert.Equal(new[] { "W1", "W2" }, On("Hidden"));
            commands.UnhideAll.Execute(null);
            Assert.Equal(new[] { "C1", "S1", "W1", "W2" }, On(LevelLayer));

            commands.Isolate.Execute(new List<int> { ids["S1"] });
            Assert.Equal(new[] { "C1", "W1", "W2" }, On("Hidden"));
            // Showing the hidden elements swaps the two sets, and a second toggle swaps them back.
            commands.ToggleHidden.Execute(null);
            Assert.Equal(new[] { "S1" }, On("Hidden"));
            commands.ToggleHidden.Execute(null);
            Assert.Equal(new[] { "C1", "W1", "W2" }, On("Hidden"));
            commands.UnhideAll.Execute(null);

            // Axis "1" runs along y = 0, where W1 stands.
            commands.IsolateAxis.Execute(unitOfWork.GridLineRepository.GetAll().Single(x => x.GetGridLineName() == "1").Guid);
            Assert.Equal(new[] { "W1" }, On(LevelLayer));
            commands.UnhideAll.Execute(null);

            // The storey plane z = 3 holds the slab and the column's top.
            Plane StoreyPlane() => Plane.NewPlane().PointOnPlane(0, 0, 3).NormalVector(0, 0, 1);
            commands.IsolatePlane.Execute(StoreyPlane());
            Assert.Equal(new[] { "C1", "S1" }, On(LevelLayer));
            commands.UnhideAll.Execute(null);

            commands.SelectByElementType.Execute(ElementType.Wall);
            Assert.Equal(new[] { "W1", "W2" }, Selected());
            commands.SelectPlane.Execute(StoreyPlane());
            Assert.Equal(new[] { "C1", "S1" }, Selected());
            // As the properties panel marks an element stabilizing.
            unitOfWork.ElementRepository.GetAll().Single(x => x.Name == "W2").IsStabilizingElement = true;
            commands.SelectStabilizingElements.Execute(null);
            Assert.Equal(new[] { "W2" }, Selected());

            commands.ToggleTags.Execute(null);
            Assert.True(LayerOn("Text"));
            Assert.True(LayerOn("GridLines"));
            commands.ToggleGridLines.Execute(null);
            Assert.False(LayerOn("GridLines"));
            commands.ToggleFloors.Execute(null);
            Assert.True(LayerOn("Floors"));
            Assert.All(model.FloorsBlockReferences, floor => Assert.True(floor.Visible));
        }

        /// <summary>
        /// Selecting an element in the tree's list fills the properties panel beside it, whose
        /// stabilizing check box sets the element's flag.
        /// </summary>
        [Fact]
        public void SelectingAWallFillsThePropertiesPanel()
        {
            IUnitOfWork unitOfWork = AppKernel.ImportModel(AppKernel.Model);
            var wall = unitOfWork.ElementRepository.GetAll().Single(x => x.Name == "W1");
            wall.IsStabilizingElement = true;
            // As the import does; the page binds the tree and the panel to the viewport.
            var eyeshot = IoC.Get<EyeshotVM>();
            eyeshot.Initialize();
            ViewportVM viewport = eyeshot.Viewport;

            viewport.ProjectRoot.ElementDictionary.Values.Single(vm => vm.Name == "W1").IsSelected = true;

            var general = viewport.GeneralInformationProperties;
            Assert.Equal("W1", general.ElementNames);
            Assert.Equal("Floor 1", viewport.LocationProperties.StoreysToolTip);
            Assert.StartsWith("30", viewport.MaterialProperties.CharacteristicCompressiveCylinderStrength);
            Assert.True(general.IsStabilizingElement);

            // As the check box does: its value first, then its command.
            general.IsStabilizingElement = false;
            general.IsStabilizingElementChangedCommand.Execute(null);
            Assert.False(wall.IsStabilizingElement);
        }
    }
}
