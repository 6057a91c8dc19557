/*
 * Lets every language area switch culture at run time through a static Culture on its language
 * type and a WPF ObjectDataProvider. That provider is declared in the application resources under
 * the type's own class name. Callers either ask for a fresh language object through the
 * Get...Instance methods or use the provider properties, which are looked up from
 * Application.Current on first read and then cached in the private fields. ChangeCulture sets one
 * culture on all 34 language types and then calls RefreshResources, which refreshes each provider
 * so anything bound to it is re-queried. SetupLanguageIoC registers the same 34 types with the
 * shared container and does not touch the provider cache. The fields, factory methods, properties,
 * culture assignments, container bindings and refresh calls are six parallel lists that must all
 * change together when an area is added or removed.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Domain.Language.AnchoragesModeling;
using Domain.Language.AssignLineLoadsSubtitle;
using Domain.Language.BreakEdgeConnectionSubtitle;
using Domain.Language.DesignErrors;
using Domain.Language.EdgeConnections;
using Domain.Language.EquilibriumPdf;
using Domain.Language.ExportPage;
using Domain.Language.Excel;
using Domain.Language.Floor;
using Domain.Language.ElementTypes;
using Domain.Language.EyeshotPage;
using Domain.Language.FEMDesignTip;
using Domain.Language.FEMDesignWatcher;
using Domain.Language.FileSupport;
using Domain.Language.ImportStruXML;
using Domain.Language.Instruction;
using Domain.Language.KeyWords;
using Domain.Language.LoadCombinations;
using Domain.Language.LoadErrors;
using Domain.Language.PlasticOptimization;
using Domain.Language.PlasticOptimizationModeling;
using Domain.Language.PrintElements;
using Domain.Language.Printing;
using Domain.Language.ProjectInformationPage;
using Domain.Language.SplitBeamSubtitle;
using Domain.Language.StepByStepConnectingAnchorages;
using Domain.Language.TopMenuControl;
using Domain.Language.UserManualDesignAnchorages;
using Domain.Language.UserManualDesignConcrete;
using Domain.Language.UserManualDesignConcreteGuide;
using Domain.Language.UserManualPage;
using Domain.Language.UserManualPlasticOptimization;
using Domain.Language.UserManualYieldStrength;
using Domain.Language.Window;
using Common.InversionOfControl.Base;

namespace Domain.Language
{
    /// <summary>
    /// Holds no culture of its own. The current culture lives in each language type's static
    /// Culture property, so every instance of this class, and every language object created
    /// anywhere, sees the value last set by ChangeCulture. The only state kept here is the provider
    /// cache.
    /// </summary>
    public class DomainLanguage
    {
        #region Field

        /// <summary>
        /// Cache for TopMenuControlProvider. It is null until that property is first read, then
        /// holds the object found under the "TopMenuControlLanguage" resource key. Each field in
        /// this region follows the same pattern for its matching property and is written only by
        /// that property's getter.
        /// </summary>
        private ObjectDataProvider topMenuControlProvider;
        private ObjectDataProvider edgeConnectionsProvider;
        private ObjectDataProvider fileSupportProvider;
        private ObjectDataProvider elementTypesProvider;
        private ObjectDataProvider floorProvider;
        private ObjectDataProvider eyeshotPageProvider;
        private ObjectDataProvider printElementsProvider;
        private ObjectDataProvider fEMDesignWatcherProvider;
        private ObjectDataProvider printingProvider;
        private ObjectDataProvider windowProvider;
        private ObjectDataProvider loadErrorsProvider;
        private ObjectDataProvider fEMDesignTipProvider;
        private ObjectDataProvider loadCombinationsProvider;
        private ObjectDataProvider instructionProvider;
        private ObjectDataProvider designErrorsProvider;
        private ObjectDataProvider projectInformationPageProvider;
        /// <summary>
        /// Kept apart from plasticOptimizationModelingProvider and
        /// userManualPlasticOptimizationProvider. Each area has its own resource key, so areas with
        /// similar names never share a cached provider.
        /// </summary>
        private ObjectDataProvider plasticOptimizationProvider;
        private ObjectDataProvider importStruXMLProvider;
        private ObjectDataProvider assignLineLoadsSubtitleProvider;
        private ObjectDataProvider splitBeamSubtitleProvider;
        private ObjectDataProvider keyWordsProvider;
        private ObjectDataProvider breakEdgeConnectionSubtitleProvider;
        private ObjectDataProvider userManualPageProvider;
        private ObjectDataProvider userManualYieldStrengthProvider;
        private ObjectDataProvider userManualDesignConcreteProvider;
        private ObjectDataProvider userManualDesignConcreteGuideProvider;
        private ObjectDataProvider userManualPlasticOptimizationProvider;
        private ObjectDataProvider plasticOptimizationModelingProvider;
        private ObjectDataProvider anchoragesModelingProvider;
        private ObjectDataProvider stepByStepConnectingAnchoragesProvider;
        private ObjectDataProvider userManualDesignAnchoragesProvider;
        private ObjectDataProvider excelProvider;
        private ObjectDataProvider equilibriumPdfProvider;
        /// <summary>
        /// Last cached provider. A new area needs a field here plus matching entries in the factory
        /// methods, properties, ChangeCulture, SetupLanguageIoC and RefreshResources. Its resource
        /// key must be the language class name used as the string literal in its property.
        /// </summary>
        private ObjectDataProvider exportPageProvider;

        #endregion

        #region Public Method

        /// <summary>
        /// Returns a new TopMenuControlLanguage on each call instead of a shared one. ChangeCulture
        /// sets Culture on the type rather than on an instance, so a newly created object carries
        /// no culture of its own that would need updating later.
        /// </summary>
        public TopMenuControlLanguage GetTopMenuControlLanguageInstance()
        {
            return new TopMenuControlLanguage();
        }

        public EdgeConnectionsLanguage GetEdgeConnectionsLanguageInstance()
        {
            return new EdgeConnectionsLanguage();
        }

        public FileSupportLanguage GetFileSupportLanguageInstance()
        {
            return new FileSupportLanguage();
        }

        public ElementTypesLanguage GetElementTypesLanguageInstance()
        {
            return new ElementTypesLanguage();
        }

        public FloorLanguage GetFloorLanguageInstance()
        {
            return new FloorLanguage();
        }

        public EyeshotPageLanguage GetEyeshotPageLanguageInstance()
        {
            return new EyeshotPageLanguage();
        }

        public PrintElementsLanguage GetPrintElementsLanguageInstance()
        {
            return new PrintElementsLanguage();
        }

        /// <summary>
        /// Relies on a public parameterless constructor, as every factory method here does. If a
        /// language type's constructor gains parameters, these methods stop compiling, while the
        /// container binding in SetupLanguageIoC is unaffected.
        /// </summary>
        public FEMDesignWatcherLanguage GetFEMDesignWatcherLanguageInstance()
        {
            return new FEMDesignWatcherLanguage();
        }

        public PrintingLanguage GetPrintingLanguageInstance()
        {
            return new PrintingLanguage();
        }

        public WindowLanguage GetWindowLanguageInstance()
        {
            return new WindowLanguage();
        }

        public LoadErrorsLanguage GetLoadErrorsLanguageInstance()
        {
            return new LoadErrorsLanguage();
        }

        public FEMDesignTipLanguage GetFEMDesignTipLanguageInstance()
        {
            return new FEMDesignTipLanguage();
        }

        public LoadCombinationsLanguage GetLoadCombinationsLanguageInstance()
        {
            return new LoadCombinationsLanguage();
        }

        public InstructionLanguage GetInstructionLanguageInstance()
        {
            return new InstructionLanguage();
        }

        public DesignErrorsLanguage GetDesignErrorsLanguageInstance()
        {
            return new DesignErrorsLanguage();
        }

        public ProjectInformationPageLanguage GetProjectInformationPageLanguageInstance()
        {
            return new ProjectInformationPageLanguage();
        }

        public PlasticOptimizationLanguage GetPlasticOptimizationLanguageInstance()
        {
            return new PlasticOptimizationLanguage();
        }

        /// <summary>
        /// No caching: calling this twice gives two distinct ImportStruXMLLanguage objects, so
        /// comparing two results by reference is always false.
        /// </summary>
        public ImportStruXMLLanguage GetImportStruXMLLanguageInstance()
        {
            return new ImportStruXMLLanguage();
        }

        public AssignLineLoadsSubtitleLanguage GetAssignLineLoadsSubtitleLanguageInstance()
        {
            return new AssignLineLoadsSubtitleLanguage();
        }

        public SplitBeamSubtitleLanguage GetSplitBeamSubtitleLanguageInstance()
        {
            return new SplitBeamSubtitleLanguage();
        }

        public KeyWordsLanguage GetKeyWordsLanguageInstance()
        {
            return new KeyWordsLanguage();
        }

        public BreakEdgeConnectionSubtitleLanguage GetBreakEdgeConnectionSubtitleLanguageInstance()
        {
            return new BreakEdgeConnectionSubtitleLanguage();
        }

        public UserManualPageLanguage GetUserManualPageLanguageInstance()
        {
            return new UserManualPageLanguage();
        }

        public UserManualYieldStrengthLanguage GetUserManualYieldStrengthLanguageInstance()
        {
            return new UserManualYieldStrengthLanguage();
        }

        public UserManualDesignConcreteLanguage GetUserManualDesignConcreteLanguageInstance()
        {
            return new UserManualDesignConcreteLanguage();
        }

        public UserManualDesignConcreteGuideLanguage GetUserManualDesignConcreteGuideLanguageInstance()
        {
            return new UserManualDesignConcreteGuideLanguage();
        }

        public UserManualPlasticOptimizationLanguage GetUserManualPlasticOptimizationLanguageInstance()
        {
            return new UserManualPlasticOptimizationLanguage();
        }

        public PlasticOptimizationModelingLanguage GetPlasticOptimizationModelingLanguageInstance()
        {
            return new PlasticOptimizationModelingLanguage();
        }

        public AnchoragesModelingLanguage GetAnchoragesModelingLanguageInstance()
        {
            return new AnchoragesModelingLanguage();
        }

        public StepByStepConnectingAnchoragesLanguage GetStepByStepConnectingAnchoragesLanguageInstance()
        {
            return new StepByStepConnectingAnchoragesLanguage();
        }

        public UserManualDesignAnchoragesLanguage GetUserManualDesignAnchoragesLanguageInstance()
        {
            return new UserManualDesignAnchoragesLanguage();
        }

        public ExcelLanguage GetExcelLanguageInstance()
        {
            return new ExcelLanguage();
        }

        public EquilibriumPdfLanguage GetEquilibriumPdfLanguageInstance()
        {
            return new EquilibriumPdfLanguage();
        }

        /// <summary>
        /// Like the other factory methods, this one bypasses the container set up in
        /// SetupLanguageIoC. It therefore works even when SetupLanguageIoC has never been called.
        /// </summary>
        public ExportPageLanguage GetExportPageLanguageInstance()
        {
            return new ExportPageLanguage();
        }

        #endregion

        #region Public Property

        /// <summary>
        /// Looks the provider up once and then caches it. On the first read topMenuControlProvider
        /// is null, so the right side of ?? runs: FindResource with the key
        /// "TopMenuControlLanguage", a cast to ObjectDataProvider, then storing and returning the
        /// result. On later reads the stored object is returned directly with no lookup.
        /// </summary>
        public ObjectDataProvider TopMenuControlProvider
        {
            get
            {
                // A WPF Application must exist before the first read, because Application.Current
                // is dereferenced. FindResource throws when the key is absent, and the cast throws
                // if the resource is of another type. In either case nothing is stored, so the
                // next read repeats the lookup.
                return topMenuControlProvider ?? (topMenuControlProvider =
                    (ObjectDataProvider)Application.Current.FindResource("TopMenuControlLanguage"));
            }
        }

        public ObjectDataProvider EdgeConnectionsProvider
        {
            get
            {
                // The resource key is always the language class name written as a string literal.
                // Renaming a language class or its resource entry without changing this literal
                // breaks the lookup at run time, not at compile time.
                return edgeConnectionsProvider ?? (edgeConnectionsProvider =
                    (ObjectDataProvider)Application.Current.FindResource("EdgeConnectionsLanguage"));
            }
        }
        
        public ObjectDataProvider FileSupportProvider
        {
            get
            {
                return fileSupportProvider ?? (fileSupportProvider =
                    (ObjectDataProvider)Application.Current.FindResource("FileSupportLanguage"));
            }
        }

        public ObjectDataProvider ElementTypesProvider
        {
            get
            {
                return elementTypesProvider ?? (elementTypesProvider =
                    (ObjectDataProvider)Application.Current.FindResource("ElementTypesLanguage"));
            }
        }

        public ObjectDataProvider FloorProvider
        {
            get
            {
                return floorProvider ?? (floorProvider =
                    (ObjectDataProvider)Application.Current.FindResource("FloorLanguage"));
            }
        }

        public ObjectDataProvider EyeshotPageProvider
        {
            get
            {
                return eyeshotPageProvider ?? (eyeshotPageProvider =
                    (ObjectDataProvider)Application.Current.FindResource("EyeshotPageLanguage"));
            }
        }

        public ObjectDataProvider PrintElementsProvider
        {
            get
            {
                return printElementsProvider ?? (printElementsProvider =
                    (ObjectDataProvider)Application.Current.FindResource("PrintElementsLanguage"));
            }
        }

        public ObjectDataProvider FEMDesignWatcherProvider
        {
            get
            {
                return fEMDesignWatcherProvider ?? (fEMDesignWatcherProvider =
                    (ObjectDataProvider)Application.Current.FindResource("FEMDesignWatcherLanguage"));
            }
        }

        public ObjectDataProvider PrintingProvider
        {
            get
            {
                return printingProvider ?? (printingProvider =
                    (ObjectDataProvider)Application.Current.FindResource("PrintingLanguage"));
            }
        }

        public ObjectDataProvider WindowProvider
        {
            get
            {
                // Application.FindResource searches the application-level resources, not the
                // resources of any individual window. The "WindowLanguage" provider must therefore
                // be reachable from the application's resource dictionaries to be found here.
                return windowProvider ?? (windowProvider =
                    (ObjectDataProvider)Application.Current.FindResource("WindowLanguage"));
            }
        }

        public ObjectDataProvider LoadErrorsProvider
        {
            get
            {
                return loadErrorsProvider ?? (loadErrorsProvider =
                    (ObjectDataProvider)Application.Current.FindResource("LoadErrorsLanguage"));
            }
        }

        public ObjectDataProvider FEMDesignTipProvider
        {
            get
            {
                return fEMDesignTipProvider ?? (fEMDesignTipProvider =
                    (ObjectDataProvider)Application.Current.FindResource("FEMDesignTipLanguage"));
            }
        }

        public ObjectDataProvider LoadCombinationsProvider
        {
            get
            {
                return loadCombinationsProvider ?? (loadCombinationsProvider =
                    (ObjectDataProvider)Application.Current.FindResource("LoadCombinationsLanguage"));
            }
        }

        public ObjectDataProvider InstructionProvider
        {
            get
            {
                return instructionProvider ?? (instructionProvider =
                    (ObjectDataProvider)Application.Current.FindResource("InstructionLanguage"));
            }
        }

        public ObjectDataProvider DesignErrorsProvider
        {
            get
            {
                return designErrorsProvider ?? (designErrorsProvider =
                    (ObjectDataProvider)Application.Current.FindResource("DesignErrorsLanguage"));
            }
        }

        public ObjectDataProvider ProjectInformationPageProvider
        {
            get
            {
                return projectInformationPageProvider ?? (projectInformationPageProvider =
                    (ObjectDataProvider)Application.Current.FindResource("ProjectInformationPageLanguage"));
            }
        }

        public ObjectDataProvider PlasticOptimizationProvider
        {
            get
            {
                return plasticOptimizationProvider ?? (plasticOptimizationProvider =
                    (ObjectDataProvider)Application.Current.FindResource("PlasticOptimizationLanguage"));
            }
        }

        public ObjectDataProvider ImportStruXMLProvider
        {
            get
            {
                return importStruXMLProvider ?? (importStruXMLProvider =
                    (ObjectDataProvider)Application.Current.FindResource("ImportStruXMLLanguage"));
            }
        }

        public ObjectDataProvider AssignLineLoadsSubtitleProvider
        {
            get
            {
                return assignLineLoadsSubtitleProvider ?? (assignLineLoadsSubtitleProvider =
                    (ObjectDataProvider)Application.Current.FindResource("AssignLineLoadsSubtitleLanguage"));
            }
        }

        public ObjectDataProvider SplitBeamSubtitleProvider
        {
            get
            {
                return splitBeamSubtitleProvider ?? (splitBeamSubtitleProvider =
                    (ObjectDataProvider)Application.Current.FindResource("SplitBeamSubtitleLanguage"));
            }
        }

        public ObjectDataProvider KeyWordsProvider
        {
            get
            {
                return keyWordsProvider ?? (keyWordsProvider =
                    (ObjectDataProvider)Application.Current.FindResource("KeyWordsLanguage"));
            }
        }

        public ObjectDataProvider BreakEdgeConnectionSubtitleProvider
        {
            get
            {
                // Caching keeps one reference per area. RefreshResources therefore refreshes
                // whichever object was found under this key on the first read; if that dictionary
                // entry is replaced later, this field still points to the earlier object.
                return breakEdgeConnectionSubtitleProvider ?? (breakEdgeConnectionSubtitleProvider =
                    (ObjectDataProvider)Application.Current.FindResource("BreakEdgeConnectionSubtitleLanguage"));
            }
        }

        public ObjectDataProvider UserManualPageProvider
        {
            get
            {
                return userManualPageProvider ?? (userManualPageProvider =
                    (ObjectDataProvider)Application.Current.FindResource("UserManualPageLanguage"));
            }
        }

        public ObjectDataProvider UserManualYieldStrengthProvider
        {
            get
            {
                return userManualYieldStrengthProvider ?? (userManualYieldStrengthProvider =
                    (ObjectDataProvider)Application.Current.FindResource("UserManualYieldStrengthLanguage"));
            }
        }

        public ObjectDataProvider UserManualDesignConcreteProvider
        {
            get
            {
                return userManualDesignConcreteProvider ?? (userManualDesignConcreteProvider =
                    (ObjectDataProvider)Application.Current.FindResource("UserManualDesignConcreteLanguage"));
            }
        }

        public ObjectDataProvider UserManualDesignConcreteGuideProvider
        {
            get
            {
                return userManualDesignConcreteGuideProvider ?? (userManualDesignConcreteGuideProvider =
                    (ObjectDataProvider)Application.Current.FindResource("UserManualDesignConcreteGuideLanguage"));
            }
        }

        public ObjectDataProvider UserManualPlasticOptimizationProvider
        {
            get
            {
                return userManualPlasticOptimizationProvider ?? (userManualPlasticOptimizationProvider =
                    (ObjectDataProvider)Application.Current.FindResource("UserManualPlasticOptimizationLanguage"));
            }
        }

        public ObjectDataProvider PlasticOptimizationModelingProvider
        {
            get
            {
                return plasticOptimizationModelingProvider ?? (plasticOptimizationModelingProvider =
                    (ObjectDataProvider)Application.Current.FindResource("PlasticOptimizationModelingLanguage"));
            }
        }

        public ObjectDataProvider AnchoragesModelingProvider
        {
            get
            {
                return anchoragesModelingProvider ?? (anchoragesModelingProvider =
                    (ObjectDataProvider)Application.Current.FindResource("AnchoragesModelingLanguage"));
            }
        }

        public ObjectDataProvider StepByStepConnectingAnchoragesProvider
        {
            get
            {
                return stepByStepConnectingAnchoragesProvider ?? (stepByStepConnectingAnchoragesProvider =
                    (ObjectDataProvider)Application.Current.FindResource("StepByStepConnectingAnchoragesLanguage"));
            }
        }

        public ObjectDataProvider UserManualDesignAnchoragesProvider
        {
            get
            {
                return userManualDesignAnchoragesProvider ?? (userManualDesignAnchoragesProvider =
                    (ObjectDataProvider)Application.Current.FindResource("UserManualDesignAnchoragesLanguage"));
            }
        }

        public ObjectDataProvider ExcelProvider
        {
            get
            {
                return excelProvider ?? (excelProvider =
                    (ObjectDataProvider)Application.Current.FindResource("ExcelLanguage"));
            }
        }

        public ObjectDataProvider EquilibriumPdfProvider
        {
            get
            {
                return equilibriumPdfProvider ?? (equilibriumPdfProvider =
                    (ObjectDataProvider)Application.Current.FindResource("EquilibriumPdfLanguage"));
            }
        }

        public ObjectDataProvider ExportPageProvider
        {
            get
            {
                // Last of the lazily resolved providers. Because RefreshResources reads this
                // property too, ChangeCulture throws if the "ExportPageLanguage" key is missing,
                // even when nothing else has ever read ExportPageProvider.
                return exportPageProvider ?? (exportPageProvider =
                    (ObjectDataProvider)Application.Current.FindResource("ExportPageLanguage"));
            }
        }

        #endregion

        /// <summary>
        /// Switches every language area at once. For example, with a German culture all 34 types
        /// get that culture first, and only then does RefreshResources refresh the 34 providers.
        /// The argument is passed straight to every Culture setter without any check of its own.
        /// </summary>
        public void ChangeCulture(CultureInfo culture)
        {
            // Assigned on the type, not on an instance, so language objects created before and
            // after this call share the new value.
            TopMenuControlLanguage.Culture = culture;
            EdgeConnectionsLanguage.Culture = culture;
            FileSupportLanguage.Culture = culture;
            ElementTypesLanguage.Culture = culture;
            FloorLanguage.Culture = culture;
            EyeshotPageLanguage.Culture = culture;
            PrintElementsLanguage.Culture = culture;
            FEMDesignWatcherLanguage.Culture = culture;
            PrintingLanguage.Culture = culture;
            WindowLanguage.Culture = culture;
            LoadErrorsLanguage.Culture = culture;
            FEMDesignTipLanguage.Culture = culture;
            LoadCombinationsLanguage.Culture = culture;
            InstructionLanguage.Culture = culture;
            DesignErrorsLanguage.Culture = culture;
            ProjectInformationPageLanguage.Culture = culture;
            PlasticOptimizationLanguage.Culture = culture;
            ImportStruXMLLanguage.Culture = culture;
            AssignLineLoadsSubtitleLanguage.Culture = culture;
            SplitBeamSubtitleLanguage.Culture = culture;
            KeyWordsLanguage.Culture = culture;
            BreakEdgeConnectionSubtitleLanguage.Culture = culture;
            UserManualPageLanguage.Culture = culture;
            UserManualYieldStrengthLanguage.Culture = culture;
            UserManualDesignConcreteLanguage.Culture = culture;
            UserManualDesignConcreteGuideLanguage.Culture = culture;
            UserManualPlasticOptimizationLanguage.Culture = culture;
            PlasticOptimizationModelingLanguage.Culture = culture;
            AnchoragesModelingLanguage.Culture = culture;
            StepByStepConnectingAnchoragesLanguage.Culture = culture;
            UserManualDesignAnchoragesLanguage.Culture = culture;
            ExcelLanguage.Culture = culture;
            EquilibriumPdfLanguage.Culture = culture;
            ExportPageLanguage.Culture = culture;
            
            // Must stay after all the assignments; refreshing first would re-query the providers
            // while the types still held the previous culture. If any provider lookup throws here,
            // every Culture above has already changed, but the providers after the failing one are
            // not refreshed.
            RefreshResources();
        }

        /// <summary>
        /// Registers each language type with IoC.Kernel bound to itself, so resolving, for example,
        /// ExcelLanguage through the container constructs an ExcelLanguage. No lifetime is given,
        /// so the container's default applies. This method neither reads nor writes the provider
        /// fields, and ChangeCulture does not depend on it having run.
        /// </summary>
        public void SetupLanguageIoC()
        {
            IoC.Kernel.Bind<TopMenuControlLanguage>().ToSelf();
            IoC.Kernel.Bind<EdgeConnectionsLanguage>().ToSelf();
            IoC.Kernel.Bind<FileSupportLanguage>().ToSelf();
            IoC.Kernel.Bind<ElementTypesLanguage>().ToSelf();
            IoC.Kernel.Bind<FloorLanguage>().ToSelf();
            IoC.Kernel.Bind<EyeshotPageLanguage>().ToSelf();
            IoC.Kernel.Bind<PrintElementsLanguage>().ToSelf();
            IoC.Kernel.Bind<FEMDesignWatcherLanguage>().ToSelf();
            IoC.Kernel.Bind<PrintingLanguage>().ToSelf();
            IoC.Kernel.Bind<WindowLanguage>().ToSelf();
            IoC.Kernel.Bind<LoadErrorsLanguage>().ToSelf();
            IoC.Kernel.Bind<FEMDesignTipLanguage>().ToSelf();
            IoC.Kernel.Bind<LoadCombinationsLanguage>().ToSelf();
            IoC.Kernel.Bind<InstructionLanguage>().ToSelf();
            IoC.Kernel.Bind<DesignErrorsLanguage>().ToSelf();
            IoC.Kernel.Bind<ProjectInformationPageLanguage>().ToSelf();
            IoC.Kernel.Bind<PlasticOptimizationLanguage>().ToSelf();
            IoC.Kernel.Bind<ImportStruXMLLanguage>().ToSelf();
            IoC.Kernel.Bind<AssignLineLoadsSubtitleLanguage>().ToSelf();
            IoC.Kernel.Bind<SplitBeamSubtitleLanguage>().ToSelf();
            IoC.Kernel.Bind<KeyWordsLanguage>().ToSelf();
            IoC.Kernel.Bind<BreakEdgeConnectionSubtitleLanguage>().ToSelf();
            IoC.Kernel.Bind<UserManualPageLanguage>().ToSelf();
            IoC.Kernel.Bind<UserManualYieldStrengthLanguage>().ToSelf();
            IoC.Kernel.Bind<UserManualDesignConcreteLanguage>().ToSelf();
            IoC.Kernel.Bind<UserManualDesignConcreteGuideLanguage>().ToSelf();
            IoC.Kernel.Bind<UserManualPlasticOptimizationLanguage>().ToSelf();
            IoC.Kernel.Bind<PlasticOptimizationModelingLanguage>().ToSelf();
            IoC.Kernel.Bind<AnchoragesModelingLanguage>().ToSelf();
            IoC.Kernel.Bind<StepByStepConnectingAnchoragesLanguage>().ToSelf();
            IoC.Kernel.Bind<UserManualDesignAnchoragesLanguage>().ToSelf();
            IoC.Kernel.Bind<ExcelLanguage>().ToSelf();
            IoC.Kernel.Bind<EquilibriumPdfLanguage>().ToSelf();
            IoC.Kernel.Bind<ExportPageLanguage>().ToSelf();
        }
        
        /// <summary>
        /// Called only from ChangeCulture within this class. It reads every provider property
        /// rather than the fields, so any area whose provider was never read is looked up here
        /// first. The first ChangeCulture therefore resolves all 34 resource keys and throws at the
        /// first one that is missing.
        /// </summary>
        private void RefreshResources()
        {
            // ObjectDataProvider.Refresh re-runs the provider's query, recreating its object or
            // re-invoking its method, and raises change notification. Bindings that use the
            // provider's Data then pick up the result produced under the new culture.
            TopMenuControlProvider.Refresh();
            EdgeConnectionsProvider.Refresh();
            FileSupportProvider.Refresh();
            ElementTypesProvider.Refresh();
            FloorProvider.Refresh();
            EyeshotPageProvider.Refresh();
            PrintElementsProvider.Refresh();
            FEMDesignWatcherProvider.Refresh();
            PrintingProvider.Refresh();
            WindowProvider.Refresh();
            LoadErrorsProvider.Refresh();
            FEMDesignTipProvider.Refresh();
            LoadCombinationsProvider.Refresh();
            InstructionProvider.Refresh();
            DesignErrorsProvider.Refresh();
            ProjectInformationPageProvider.Refresh();
            PlasticOptimizationProvider.Refresh();
            ImportStruXMLProvider.Refresh();
            AssignLineLoadsSubtitleProvider.Refresh();
            SplitBeamSubtitleProvider.Refresh();
            KeyWordsProvider.Refresh();
            BreakEdgeConnectionSubtitleProvider.Refresh();
            UserManualPageProvider.Refresh();
            UserManualYieldStrengthProvider.Refresh();
            UserManualDesignConcreteProvider.Refresh();
            UserManualDesignConcreteGuideProvider.Refresh();
            UserManualPlasticOptimizationProvider.Refresh();
            PlasticOptimizationModelingProvider.Refresh();
            AnchoragesModelingProvider.Refresh();
            StepByStepConnectingAnchoragesProvider.Refresh();
            UserManualDesignAnchoragesProvider.Refresh();
            ExcelProvider.Refresh();
            EquilibriumPdfProvider.Refresh();
            // A new area must be refreshed here as well as assigned in ChangeCulture. An area
            // whose Culture is set but whose provider is not refreshed keeps presenting its
            // earlier data until something else refreshes that provider.
            ExportPageProvider.Refresh();
        }
    }
}
