/*
 * Drives the project's 3D viewport. The constructor builds the Eyeshot control through a wrapper,
 * applies display, lighting and mouse settings, initializes the control, and gives it the element
 * handler that this view model also uses. Hide, unhide, isolate, select and toggle requests arrive
 * through command lists on the injected command handler and act on the viewport. Where a request
 * names domain elements, their guids are mapped to viewport entity ids through the project tree's
 * element dictionary. Each selection change reported by the element handler is looked up and
 * pushed to the three properties view models; ProjectRoot must be set before any command that
 * reads the dictionary runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Common.ViewModels.Base;
using Domain.DataTransferObject.Enums;
using Domain.UnitOfWork;
using PribeDex.Eyeshot_src.Interfaces;
using System.Windows.Forms.Integration;
using System.Windows.Forms;
using devDept.Graphics;
using Domain.Services.Selector;
using Domain.Services.Element;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Bars;
using PribeDex.Eyeshot_src.ViewModels.TreeBrowser;
using PribeDex.Eyeshot_src.Selection;
using PribeDex.Eyeshot_src.ViewPort;
using devDept.Eyeshot;
using devDept.Geometry;
using System.Drawing;
using PribeDex.Eyeshot_src.ViewModels.Base;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Axis;
using Ninject;
using Ninject.Parameters;
using PribeDex.Eyeshot_src.Element;
using PribeDex.Eyeshot_src.ViewModels.Properties;

namespace PribeDex.Eyeshot_src.ViewModels
{
    public class ViewportVM : BaseViewModel
    {
        #region Constructor

        public ViewportVM(IProjectManagerCommandHandler commandHandler, 
            ElementHandler elementHandler, IUnitOfWork unitOfWork, 
            IBuildingSelector buildingSelector, 
            antialiasingSamplesNumberType? defaultAntialiasingSamplesNumberType)
        {
            // Read once here. The setter raises a change notification, but nothing in this class
            // reads the redistribution type again after construction.
            FEMDesignCalculation = unitOfWork.OtherProjectInformationRepository.GetRedistributionType() == RedistributionTypeEnum.FEMDesign;
            // The wrapper must exist before InitializeImpactViewport runs, because ImpactViewport
            // is read through it. The antialiasing choice is passed on as given, null included.
            viewportWrapper = new ImpactViewportControlWrapper(defaultAntialiasingSamplesNumberType);

            // Both handlers are required: every command below is registered on the command
            // handler, and the element handler holds the selection shared by the viewport and the
            // properties panels.
            CommandHandler = commandHandler ?? throw new ArgumentNullException(nameof(commandHandler));
            this.elementHandler = elementHandler ?? throw new ArgumentNullException(nameof(elementHandler));
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;

            // Order matters here. Display, lighting and mouse settings are applied first, then the
            // viewport is initialized, then it gets the element handler shared with this view
            // model.
            InitializeImpactViewport();
            ImpactViewport.Initialize();
            ImpactViewport.SetElementHandler(this.elementHandler);
            // The properties panel beside the tree; its general information acts on this handler's
            // selection.
            GeneralInformationProperties = IoC.Kernel.Get<GeneralInformationPropertiesViewModel>(new ConstructorArgument(nameof(elementHandler), elementHandler));
            // The location and material panels are resolved from the container without arguments
            // and receive the selection only through OnElementSelectionChanged.
            LocationProperties = IoC.Get<LocationPropertiesViewModel>();
            MaterialProperties = IoC.Get<MaterialPropertiesViewModel>();
            // From here on, every selection change in the handler refreshes all three panels.
            this.elementHandler.ElementSelectionChangedEvent += OnElementSelectionChanged;
            // ToggleTags and ToggleGridLines build a new command on each read. The handler
            // therefore holds the instance created at this point, not the one a later binding
            // receives.
            CommandHandler.ToggleTags.Add(ToggleTags);
            CommandHandler.ToggleGridLines.Add(ToggleGridLines);
            // Each registration appends to a list on the command handler. Parameterized commands
            // get the raw command parameter and check or cast its type themselves.
            CommandHandler.ToggleFloors.Add(new RelayParameterizedCommand(ToggleFloorsExecute));
            CommandHandler.Hide.Add(new RelayParameterizedCommand(HideExecute));
            CommandHandler.Unhide.Add(new RelayParameterizedCommand(UnhideExecute));
            CommandHandler.UnhideAll.Add(new RelayCommand(UnhideAllExecute));
            CommandHandler.Isolate.Add(new RelayParameterizedCommand(IsolateExecute));
            CommandHandler.SelectStabilizingElements.Add(new RelayCommand(SelectStabilizingElements));
            CommandHandler.IsolateAxis.Add(new RelayParameterizedCommand(IsolateAxisExecute));
            CommandHandler.IsolatePlane.Add(new RelayParameterizedCommand(IsolatePlaneExecute));
            CommandHandler.SelectPlane.Add(new RelayParameterizedCommand(SelectPlaneExecute));
            CommandHandler.SelectByElementType.Add(new RelayParameterizedCommand(SelectByElementTypeExecute));

            CommandHandler.ToggleHidden.Add(new RelayParameterizedCommand(ToggleHiddenElementsExecute));

            // Fixed at construction, so grid lines added later don't change it.
            AnyAxis = unitOfWork.GridLineRepository.GetAll().Any();
            // The repository call runs once here, but Select is deferred, so each enumeration of
            // Axis creates fresh AxisViewModel objects from that result.
            Axis =
                unitOfWork.GridLineRepository.GetAllGridLinesOrderedByName().Select(x =>
                    new AxisViewModel { Guid = x.Guid, Name = x.GetGridLineName() });
        }

        #endregion

        #region Public Members

        public ICommand ToggleGridLines => new RelayParameterizedCommand(ToggleGridLinesExecute);

        public ICommand ToggleTags => new Base.Command<bool>(ToggleTagsExecute);

        public ImpactViewport ImpactViewport => viewportWrapper.ImpactViewport;

        public GeneralInformationPropertiesViewModel GeneralInformationProperties { get; }

        public LocationPropertiesViewModel LocationProperties { get; }

        public MaterialPropertiesViewModel MaterialProperties { get; }

        // This is the UI object that goes in the MainWindow.
        public WindowsFormsHost ViewportHost => new WindowsFormsHost { Child = viewportWrapper };

        public bool FEMDesignCalculation
        {
            get => femDesignCalculation;
            set
            {
                if (femDesignCalculation == value)
                {
                    return;
                }

                femDesignCalculation = value;
                OnPropertyChanged(nameof(FEMDesignCalculation));
            }
        }

        public bool AnyAxis { get; }

        public IEnumerable<AxisViewModel> Axis { get; }

        /// <summary>
        /// The planes the elements lie in, for IsolatePlane and SelectPlane; read from the model on
        /// each read.
        /// </summary>
        public IEnumerable<global::Common.Geometry.Plane> Planes => unitOfWork.ElementRepository.GetAll().GetUniquePlanes();

        public bool IsContextMenuOpen
        {
            get
            {
                return isContextMenuOpen;
            }
            set
            {
                if (isContextMenuOpen == value)
                {
                    return;
                }

                isContextMenuOpen = value;
                OnPropertyChanged(nameof(IsContextMenuOpen));
            }
        }

        public ProjectRootVM ProjectRoot
        {
            get
            {
                return projectRoot;
            }
            set
            {
                // object.Equals defers to the root's own equality, so assigning an equal root
                // keeps the old reference and raises no notification.
                if (Equals(projectRoot, value))
                {
                    return;
                }

                projectRoot = value;
                OnPropertyChanged(nameof(ProjectRoot));
            }
        }

        public IProjectManagerCommandHandler CommandHandler { get; }

        // Viewport Display Mode currently supported:
        // + Shaded
        // + Shaded With Edges
        // + Rendered (Renderizing shadow)
        // + Wireframe
        // + Hidden Lines
        public displayType DisplayMode
        {
            // Reads straight through to the viewport, so a mode changed on the viewport directly
            // shows here but raises no notification from this class.
            get => ImpactViewport.DisplayMode;
            set
            {
                if (DisplayMode == value)
                {
                    return;
                }

                if (!ImpactViewport.DisplayMode.Equals(value))
                {
                    ImpactViewport.DisplayMode = value;
                }

                OnPropertyChanged(nameof(DisplayMode));
            }
        }

        public int OpacityValue
        {
            get => opacityValue;
            set
            {
                //0 ist durchschein 255 ist drin lassen
                if (opacityValue == value)
                {
                    return;
                }

                opacityValue = value;
                OnPropertyChanged(nameof(OpacityValue));
            }
        }

        /// <summary>
        /// Starts false. ToggleHiddenElementsExecute flips it before passing it to the viewport, so
        /// the first toggle passes true.
        /// </summary>
        public bool IsVisible
        {
            get => isVisible;
            set
            {
                if (isVisible == value)
                {
                    return;
                }

                isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Hands the selected elements, found by their guids, and the model's rebar anchorages to
        /// the properties panel.
        /// </summary>
        private void OnElementSelectionChanged(object sender, ElementSelectionChangedEventArgs e)
        {
            // The service is resolved from the container on every selection change rather than
            // held in a field.
            var elementJoinedMarkService = IoC.Get<IElementJoinedMarkService>();
            // Collected into a list so the Contains test below checks a fixed set. For example,
            // selection guids {A, B} keep only the joined-mark entries whose element guid is A or
            // B; an empty selection sends empty lists to all three panels.
            var elementGuids = elementHandler.GetSelectionData().Select(x => x.ElementGuid).ToList();
            var elementSelection = elementJoinedMarkService.GetAllElements().Where(x => elementGuids.Contains(x.Element.Guid)).ToList();

            GeneralInformationProperties.SelectionChanged(elementSelection);
            LocationProperties.SelectionChanged(elementSelection);
            // The material panel also gets the rebar truss elements of the whole model, not only
            // those of the selection.
            MaterialProperties.SelectionChanged(elementSelection, elementJoinedMarkService.GetRebarTrussElements());
        }

        private void ContextMenuHack(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Runs on every mouse-up: a right click sets the flag and any other button clears it.
            // The setter skips the notification when the value is unchanged.
            IsContextMenuOpen = e.Button == MouseButtons.Right;
        }

        private void HideExecute(object parameter)
        {
            // Anything that isn't an IEnumerable<int>, null included, hides the current selection
            // instead.
            var paramList = parameter as IEnumerable<int>;
            if (paramList == null)
            {
                ImpactViewport.HideSelection(true);
            }
            else
            {
                // Reuses the argument when it already is a list, so it isn't enumerated twice. Ids
                // with no matching entity are skipped: with [3, 7] on a model whose entities have
                // ids 3 and 5, only entity 3 is hidden.
                var enumerable = paramList as IList<int> ?? paramList.ToList();
                if (enumerable.Count > 0)
                {
                    var selectedEntities = ImpactViewport.AllEntites.Where(element => enumerable.Contains(element.Id)).ToList();
                    ImpactViewport.HideEntities(selectedEntities);
                }
            }
            // Redraws in every branch, including an empty id list where nothing was hidden.
            ImpactViewport.Invalidate();
        }

        private void InitializeImpactViewport()
        {
            #region ImpactViewport

            ImpactViewport.AutoHideLabels = true;

            // Auto turn off Tags.
            // Remember to manually turn Tags back on if the user zooms into the model.
            ImpactViewport.ShowLabels = false;

            // If true will allow the user to select entities by clicking on them
            ImpactViewport.ClickToSelect = true;

            // Allow Multi-select all entites in the viewer.
            ImpactViewport.MultiSelect = true;

            ImpactViewport.ActionMode = actionType.None;

            ImpactViewport.Cursor = System.Windows.Forms.Cursors.No;

            ImpactViewport.InitialView = viewType.Trimetric;

            // Sets to false in order to avoid having a blue xyz-axle in the center of the viewport.
            ImpactViewport.OriginSymbol.Visible = false;

            ImpactViewport.SelectionColor = System.Drawing.Color.FromArgb(255, 218, 165, 32);

            #endregion

            #region Grid

            ImpactViewport.Grid.AlwaysBehind = false;
            ImpactViewport.Grid.AutoSize = true;
            ImpactViewport.Grid.ColorAxisX = System.Drawing.Color.FromArgb(255, 0, 0, 0);
            ImpactViewport.Grid.ColorAxisY = System.Drawing.Color.FromArgb(255, 0, 0, 0);
            // Grid cells are 1000 units and every fifth line is a major line, so major lines are
            // 5000 units apart. The grid stays hidden until it is turned on.
            ImpactViewport.Grid.Step = 1000.0;
            ImpactViewport.Grid.Visible = false;
            ImpactViewport.Grid.MajorLineColor = System.Drawing.Color.FromArgb(255, 85, 85, 85);
            ImpactViewport.Grid.MajorLinesEvery = 5;

            #endregion

            #region Wireframe

            ImpactViewport.Wireframe.EdgeColor = System.Drawing.Color.FromArgb(255, 0, 0, 0);
            // Wireframe derives its edge color from the background by XOR. The hidden-line, shaded
            // and rendered modes below use the single black EdgeColor instead.
            ImpactViewport.Wireframe.EdgeColorMethod = edgeColorMethodType.BackgroundColorXor;
            ImpactViewport.Wireframe.EdgeThickness = 1.0f;
            ImpactViewport.Wireframe.ShowEdges = true;
            ImpactViewport.Wireframe.ShowInternalWires = true;
            ImpactViewport.Wireframe.SilhouettesDrawingMode = silhouettesDrawingType.Never;
            ImpactViewport.Wireframe.SilhouetteThickness = 1.0f;

            #endregion

            #region HiddenLines

            ImpactViewport.HiddenLines.EdgeColor = System.Drawing.Color.FromArgb(255, 0, 0, 0);
            ImpactViewport.HiddenLines.EdgeColorMethod = edgeColorMethodType.SingleColor;
            ImpactViewport.HiddenLines.EdgeThickness = 1.0f;
            ImpactViewport.HiddenLines.ShowEdges = true;
            ImpactViewport.HiddenLines.ShowInternalWires = false;
            ImpactViewport.HiddenLines.SilhouettesDrawingMode = silhouettesDrawingType.Always;
            ImpactViewport.HiddenLines.SilhouetteThickness = 1.0f;
            ImpactViewport.HiddenLines.ColorMethod = hiddenLinesColorMethodType.HiddenWithEdges;
            ImpactViewport.HiddenLines.WireColorMethod = edgeColorMethodType.BackgroundColorXor;

            #endregion

            #region Shaded

            ImpactViewport.Shaded.EdgeColor = System.Drawing.Color.FromArgb(255, 0, 0, 0);
            ImpactViewport.Shaded.EdgeColorMethod = edgeColorMethodType.SingleColor;
            ImpactViewport.Shaded.EdgeThickness = 1.0f;
            ImpactViewport.Shaded.ShowEdges = true;
            ImpactViewport.Shaded.ShowInternalWires = false;
            ImpactViewport.Shaded.SilhouettesDrawingMode = silhouettesDrawingType.Always;
            ImpactViewport.Shaded.ShadowMode = shadowType.RealisticSelective;
            ImpactViewport.Shaded.SilhouetteThickness = 1.0f;

            #endregion

            #region Rendered

            ImpactViewport.Rendered.EdgeColor = System.Drawing.Color.FromArgb(255, 0, 0, 0);
            ImpactViewport.Rendered.EdgeColorMethod = edgeColorMethodType.SingleColor;
            ImpactViewport.Rendered.EdgeThickness = 1.0f;
            ImpactViewport.Rendered.ShowEdges = true;
            ImpactViewport.Rendered.ShowInternalWires = false;
            ImpactViewport.Rendered.SilhouettesDrawingMode = silhouettesDrawingType.Always;
            ImpactViewport.Rendered.SilhouetteThickness = 1.0f;
            ImpactViewport.Rendered.PlanarReflections = false;
            ImpactViewport.Rendered.RealisticShadowQuality = realisticShadowQualityType.High;
            ImpactViewport.Rendered.ShadowMode = shadowType.RealisticSelective;
            ImpactViewport.Rendered.EnvironmentMapping = false;

            #endregion

            #region Lightning

            // Daylight light-Source
            ImpactViewport.Light1.Active = true;
            ImpactViewport.Light1.Color = System.Drawing.Color.FromArgb(255, 220, 220, 220);
            ImpactViewport.Light1.Direction = new Vector3D(1, 0.8, -0.5);
            ImpactViewport.Light1.Specular = System.Drawing.Color.FromArgb(255, 0, 0, 0);
            ImpactViewport.Light1.Stationary = false;
            // Light1 is the only light here set to yield shadows, and unlike the ambient Light4 it
            // is not stationary.
            ImpactViewport.Light1.YieldShadow = true;

            // Headlight (light source that moves with model - just like a head light)
            ImpactViewport.Light2.Active = false;

            // Back light
            ImpactViewport.Light3.Active = false;

            // Ambient light
            ImpactViewport.Light4.Active = true;
            ImpactViewport.Light4.Color = System.Drawing.Color.FromArgb(255, 200, 200, 200);
            ImpactViewport.Light4.Direction = new Vector3D(0, 1, 0);
            ImpactViewport.Light4.Specular = System.Drawing.Color.FromArgb(255, 0, 0, 0);
            ImpactViewport.Light4.Stationary = true;

            #endregion

            #region Pan and Rotate

            // Define mouse button for Pan
            ImpactViewport.Pan.MouseButton = new devDept.Eyeshot.MouseButton(MouseButtons.Middle, modifierKeys.None);

            // Define mouse button and rotation pivot
            this.ImpactViewport.Rotate = new RotateSettings(new devDept.Eyeshot.MouseButton(MouseButtons.Middle, modifierKeys.Control), 0.5, true, 1, rotationType.Turntable, rotationCenterType.TargetPlane);

            #endregion

            #region Zoom

            // All three navigation actions share the middle button: plain for pan, Control for
            // turntable rotation about the target plane, and Shift for zoom.
            this.ImpactViewport.Zoom = new ZoomSettings(new devDept.Eyeshot.MouseButton(MouseButtons.Middle, modifierKeys.Shift), 1, true, zoomStyleType.Dynamic, false, 1, System.Drawing.Color.DeepSkyBlue);

            #endregion


            this.ImpactViewport.ForceHardwareAcceleration = true;


            this.ImpactViewport.Refresh();

            // Subscribed after all settings are applied, so the context-menu flag follows every
            // mouse-up on the viewport.
            this.ImpactViewport.MouseUp += ContextMenuHack;

        }

        private void IsolateExecute(object parameter)
        {
            // Null isolates the current selection and an id sequence isolates those entities. Any
            // other parameter type changes nothing but still triggers a redraw.
            if (parameter == null)
            {
                ImpactViewport.IsolateSelection();
            }
            else if (parameter is IEnumerable<int> paramList)
            {
                ImpactViewport.IsolateById(paramList);
            }

            ImpactViewport.Invalidate();
        }

        private void ToggleFloorsExecute(object param)
        {
            // The parameter must be a boxed bool; null or another type makes the unboxing throw.
            ImpactViewport.ShowFloors = (bool)param;
            ImpactViewport.Invalidate();
        }

        private void IsolateAxisExecute(object param)
        {
            // Null, Guid.Empty and a guid with no grid line all return without touching the
            // viewport. The cast below requires a boxed Guid.
            if (param == null)
            {
                return;
            }

            var gridLineGuid = (Guid)param;

            if (gridLineGuid == Guid.Empty) {
                return;
            }

            var gridLine = unitOfWork.GridLineRepository.Get(gridLineGuid);

            if (gridLine == null)
            {
                return;
            }

            // The location is set before the SelectAll calls below, so the shells and bars they
            // return come from this grid line.
            buildingSelector.Location.Set.GridLine(gridLineGuid).SetLocation(true);
            
            List<Guid> elementGuidsToSelect = new List<Guid>();
            elementGuidsToSelect.AddRange(buildingSelector.Shells().SelectAll()
                .Select(x => x.Element.Guid));
            elementGuidsToSelect.AddRange(buildingSelector.Bars().SelectAll()
                .Select(x => x.Element.Guid));

            // Domain guids become viewport entity ids through the project tree, so elements
            // without a tree entry are left out. ProjectRoot must be set, or this throws.
            var selectedEntities = ProjectRoot.ElementDictionary.Values
                .Where(vm => elementGuidsToSelect.Contains(vm.ElementGuid))
                .Select(vm => vm.Id).ToList();

            ImpactViewport.IsolateById(selectedEntities);
            ImpactViewport.Invalidate();
        }

        private void IsolatePlaneExecute(object param)
        {
            // Like IsolateAxis, for the shells and bars on a plane; any other parameter is ignored.
            if (param is not global::Common.Geometry.Plane plane)
            {
                return;
            }

            // Uses the same ids as SelectPlaneExecute; here they are isolated rather than
            // selected.
            ImpactViewport.IsolateById(GetEntityIdsOnPlane(plane));
            ImpactViewport.Invalidate();
        }

        private void SelectPlaneExecute(object param)
        {
            if (param is not global::Common.Geometry.Plane plane)
            {
                return;
            }

            elementHandler.Select(GetEntityIdsOnPlane(plane));
            ImpactViewport.Invalidate();
        }

        private void SelectByElementTypeExecute(object param)
        {
            if (param is not ElementType elementType)
            {
                return;
            }

            // Every element of that type in the tree is selected, hidden ones included.
            // SelectStabilizingElements, by contrast, keeps only visible ones.
            elementHandler.Select(ProjectRoot.ElementDictionary.Values
                .Where(vm => vm.ElementType == elementType)
                .Select(vm => vm.Id).ToList());
            ImpactViewport.Invalidate();
        }

        /// <summary>
        /// Sets the selector's location to the plane and maps its shells and bars to entity ids
        /// through the project tree.
        /// </summary>
        private List<int> GetEntityIdsOnPlane(global::Common.Geometry.Plane plane)
        {
            // Sets the shared selector's location first so the SelectAll calls below act on this
            // plane. Shells come before bars in the guid list, which doesn't matter for the id
            // lookup.
            buildingSelector.Location.Set.Plane(plane).SetLocation(true);

            var elementGuids = buildingSelector.Shells().SelectAll().Select(x => x.Element.Guid)
                .Concat(buildingSelector.Bars().SelectAll().Select(x => x.Element.Guid)).ToList();

            // Walks the tree dictionary and keeps the ids whose element guid is in the list, so
            // the result follows dictionary order, not the selector's order.
            return ProjectRoot.ElementDictionary.Values
                .Where(vm => elementGuids.Contains(vm.ElementGuid))
                .Select(vm => vm.Id).ToList();
        }

        private void SelectStabilizingElements()
        {
            // Clearing first makes the stabilizing elements replace the previous selection instead
            // of adding to it.
            elementHandler.DeselectAll();

            // Left deferred, so the guid projection is enumerated again for each tree entry tested
            // in the Where below.
            var elementGuidsToSelect = unitOfWork.ElementRepository.GetAllStabilizingElements().Select(x => x.Guid);

            var allStabilizingElements = ProjectRoot.ElementDictionary.Values
                .Where(x => elementGuidsToSelect.Contains(x.ElementGuid))
                .Select(x => x.Id).ToList();

            // Only entities currently visible in the viewport are kept. For example, stabilizing
            // ids {4, 9} with entity 9 hidden select only 4.
            var selectedIds = ImpactViewport.GetAllVisibleEntities().Where(id => allStabilizingElements.Contains(id))
                .ToList();

            elementHandler.Select(selectedIds);

            ImpactViewport.Invalidate();
        }

        private void ToggleGridLinesExecute(object param)
        {
            // Same precondition as ToggleFloorsExecute: the parameter must be a boxed bool.
            ImpactViewport.ShowGridLines = (bool)param;
            ImpactViewport.Invalidate();
        }

        private void ToggleHiddenElementsExecute(object parameter)
        {
            // The command parameter is ignored and the state comes from IsVisible alone. The flag
            // flips before the call, so it always holds the state just requested.
            IsVisible = !IsVisible;
            ImpactViewport.ToggleHiddenEntites(IsVisible);
            ImpactViewport.Invalidate();
        }
        private void ToggleTagsExecute(bool isShown)
        {
            // Command<bool> already types the argument, so no cast is needed, unlike the
            // object-parameter toggles.
            ImpactViewport.ShowTags = isShown;
            ImpactViewport.Invalidate();
        }

        private void UnhideAllExecute()
        {
            ImpactViewport.UnhideAllEntities();
            ImpactViewport.Invalidate();
        }

        private void UnhideExecute(object parameter)
        {
            // Mirrors HideExecute: anything other than an IEnumerable<int> unhides the current
            // selection through HideSelection(false).
            var paramList = parameter as IEnumerable<int>;
            if (paramList == null)
            {
                ImpactViewport.HideSelection(false);
                ImpactViewport.Invalidate();
            }
            else
            {
                var enumerable = paramList as IList<int> ?? paramList.ToList();
                // An empty list returns before any entity lookup.
                if (enumerable.Count <= 0)
                {
                    return;
                }

                var selectedEntities = ImpactViewport.AllEntites.Where(element => enumerable.Contains(element.Id)).ToList();
                ImpactViewport.UnhideEntities(selectedEntities);
            }
        }

        #endregion

        #region

        /// <summary>
        /// Supplies the project data read by the constructor, Planes, IsolateAxisExecute and
        /// SelectStabilizingElements.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Shared selector whose location IsolateAxisExecute and GetEntityIdsOnPlane set before
        /// selecting shells and bars.
        /// </summary>
        private readonly IBuildingSelector buildingSelector;

        /// <summary>
        /// The same handler goes to the viewport and the general information panel, so all of them
        /// work on one selection.
        /// </summary>
        private readonly ElementHandler elementHandler;
        /// <summary>
        /// The WinForms control that hosts our ImpactViewport.
        /// </summary>
        private readonly ImpactViewportControlWrapper viewportWrapper;
        private bool femDesignCalculation;
        private bool isContextMenuOpen;
        #region Eyeshot Viewport Properties



        /// <summary>
        /// Set from outside. Its element dictionary maps domain element guids to viewport entity
        /// ids for the isolate and select commands.
        /// </summary>
        private ProjectRootVM projectRoot;
        private int opacityValue = 255;
        private bool isVisible = false;

        #endregion

        #endregion
    }
}
