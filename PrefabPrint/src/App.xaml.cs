/*
 * Starts the WPF application by building the Ninject container, registering services, wiring
 * diagnostics and opening the main window. OnStartup sets the culture used by WPF elements, then
 * runs ApplicationSetup. ApplicationSetup creates the kernel, prepares log4net, and registers the
 * persistence, converter, design, StruXML, language and edge-connection bindings before it reads
 * the command-line file path. The kernel has to exist before any IoC.Get, IoC.Logger or Bind call,
 * so this order matters. Only after that does startup attach the exception loggers, show the
 * window, check the license and start watching for FEM-Design calculations.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;
using Common;
using Common.FileManagement;
using Common.FileManagement.SupportedFile;
using Common.Geometry;
using Common.Geometry.Common;
using Common.Implementations;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.ViewModels.FileControl;
using Common.ViewModels.Pages;
using Domain.Converter;
using Domain.Converter.Results;
using Domain.Converter.StruXML;
using Domain.Converter.StruXML.Elements;
using Domain.Converter.StruXML.Elements.MarkTypes;
using Domain.Converter.StruXML.Loads;
using Domain.Converter.StruXML.Supports;
using Domain.File.IO;
using Domain.Language;
using Domain.License;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.ProjectInformation;
using Domain.Print;
using Domain.Services.Bar;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Bar.Truss;
using Domain.Services.Building;
using Domain.Services.Element;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Excel;
using Domain.Services.Loads;
using Domain.Services.LoadCombinations;
using Domain.Services.Material;
using Domain.Services.Material.Concrete;
using Domain.Services.Print.Bars;
using Domain.Services.Print.Shells;
using Domain.Services.Section;
using Domain.Services.Selector;
using Domain.Services.StruXML;
using Domain.Services.StruXML.Builders;
using Domain.Settings;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository;
using Domain.UnitOfWork.Repository.PrefabSettings;
using Domain.Validation;
using FlexLicenseHandler;
using Fluent.StruXML;
using FluentPDF.File;
using FluentPDF.Settings;
using log4net;
using log4net.Config;
using Ninject;
using Ninject.Activation;
using Ninject.Syntax;
using PrefabPrint.Converters;
using PrefabPrint.Excel;
using PrefabPrint.FileWatch;
using PrefabPrint.Implementations.Common.FileManagement;
using PrefabPrint.Implementations.Common.FileManagement.SupportedFile;
using PrefabPrint.Implementations.Common.InversionOfControl;
using PrefabPrint.Implementations.Common.Services;
using PrefabPrint.Implementations.Converter;
using PrefabPrint.Implementations.Converter.StruXML;
using PrefabPrint.Implementations.Converter.StruXML.EdgeConnection;
using PrefabPrint.Implementations.Converter.StruXML.Elements;
using PrefabPrint.Implementations.Converter.StruXML.Elements.MarkTypes;
using PrefabPrint.Implementations.Converter.StruXML.Loads;
using PrefabPrint.Implementations.Converter.StruXML.PointConnection;
using PrefabPrint.Implementations.Converter.StruXML.Supports;
using PrefabPrint.Implementations.Domain.File.IO.Dimension;
using PrefabPrint.Implementations.Domain.File.IO.StruXML;
using PrefabPrint.Implementations.Domain.Services.LoadCombinations;
using PrefabPrint.Implementations.Domain.Services.StruXML;
using PrefabPrint.Implementations.Domain.Services.StruXML.Builders;
using PrefabPrint.Implementations.Domain.Settings;
using PrefabPrint.Implementations.Domain.UnitOfWork;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories;
using PrefabPrint.Implementations.Validator;
using PrefabPrint.Implementations.FluentPDF.Settings;
using PrefabPrint.PlasticOptimization;
using PrefabPrint.PlasticOptimization.Dialog;
using PrefabPrint.PlasticOptimization.OptimizationModes;
using PrefabPrint.PlasticOptimization.Services.Builder;
using PrefabPrint.Print;
using PrefabPrint.Print.Dialog;
using PrefabPrint.Print.Drawing.Bar;
using PrefabPrint.Print.Drawing.Shell;
using PrefabPrint.Services.Bars;
using PrefabPrint.Services.Bars.Anchorage;
using PrefabPrint.Services.Bars.Truss;
using PrefabPrint.Services.EdgeConnectionReactions;
using PrefabPrint.Services.Element;
using PrefabPrint.Services.Loads.Assign;
using PrefabPrint.Services.Loads.Join;
using PrefabPrint.Services.Loads.LoadCombination;
using PrefabPrint.Services.LoadCombinations;
using PrefabPrint.Services.Material;
using PrefabPrint.Services.Section;
using PrefabPrint.Services.Shell;
using PrefabPrint.StruXML;
using PrefabPrint.StruXML.ExportFormat;
using PrefabPrint.StruXML.ExportFormat.SingleElement;
using PrefabPrint.ViewModels.Builders.TreeView;
using PrefabPrint.ViewModels.UserManual;
using MessageBox = System.Windows.MessageBox;

namespace PrefabPrint
{
    /// <summary>
    ///     Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Holds the watcher created at the end of startup, so the application keeps a reference to
        /// it for its whole lifetime.
        /// </summary>
        private FileSystemWatcher watcher;

        protected override void OnStartup(StartupEventArgs e)
        {
            // WPF elements default to an en-US Language no matter what the OS culture is, so this
            // makes bindings and string formats use the current culture. It has to run before the
            // first element is built. Overriding metadata a second time for the same type throws,
            // so this call must happen only once per process.
            FrameworkElement.LanguageProperty.OverrideMetadata(
                typeof(FrameworkElement),
                new FrameworkPropertyMetadata(
                    XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));
            base.OnStartup(e);
            // Builds the kernel and all bindings, so it must come before the logger call on the
            // next line and before every IoC.Get that follows.
            ApplicationSetup(e);
            IoC.Logger.Debug("Application starting...");
            SetupUnhandledException();
            // The instance is not kept. Resolving it only runs its construction before the main
            // window exists.
            IoC.Get<SettingsViewModel>();
            Current.MainWindow = new MainWindow();
            Current.MainWindow.Show();
            // The license is set up and checked only after the window is shown, so any license
            // handling happens with the main window already open.
            SetupLicense();

            watcher = IoC.Get<WatchFEMDesignCalculation>().SetFEMDesignCalculationWatch();
        }

        /// <summary>
        /// The order is fixed. First the kernel, then the log folder and log4net, then the service
        /// bindings, and last the file-location step, which resolves types that need the earlier
        /// bindings.
        /// </summary>
        public void ApplicationSetup(StartupEventArgs e)
        {
            // The container stores its data in a product subfolder under the roaming
            // application-data folder of the current user.
            Implementation.SetupKernel(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                @"\Contoso\PrefabPrint");
            var fileLocation = IoC.Get<IDefaultFileLocations>();
            // The log4net configuration needs the folder that will hold the log file.
            // GetDirectoryName returns null for a root path, so the null check skips creation in
            // that case. CreateDirectory also creates any missing parent folders.
            var g = Path.GetDirectoryName(fileLocation.LoggerPath);
            if (g != null && !Directory.Exists(g))
            {
                Directory.CreateDirectory(g);
            }

            // Each injected ILog is named after the type that declares the injection target, so
            // log entries show which class wrote them.
            IoC.Kernel.Bind<ILog>().ToMethod(context =>
                LogManager.GetLogger(context.Request.Target?.Member.ReflectedType));

            // Reads the log4net configuration from the application configuration file. It runs
            // after the log folder exists.
            XmlConfigurator.Configure();
            ServiceSetup();
            SetupLanguagePackages();

            // Bindings without a scope are transient and give a new instance on every resolve.
            // InSingletonScope shares one instance for the life of the kernel.
            IoC.Kernel.Bind<IFileLocations>().To<FileLocations>().InSingletonScope();
            IoC.Kernel.Bind<ISupportedFileTypes>().To<SupportedFileTypes>();
            IoC.Kernel.Bind<IBeforeClose>().To<BeforeClose>();
            IoC.Kernel.Bind<IBeforePageChange>().To<BeforePageChange>();
            IoC.Kernel.Bind<ILicenseHandlerFlex>().To<LicenseHandlerFlex>().InSingletonScope();
            IoC.Kernel.Bind<IApplicationPageHelpers>().To<ApplicationPageHelpers>();
            IoC.Kernel.Bind<IPlasticDialogOptimizationProgress>().To<PlasticDialogStoreyMode>();
            SetupConverters();
            EdgeConnectionSetup();
            SetupFileLocation(e);
        }

        /// <summary>
        /// Logs failures from the AppDomain, the WPF dispatcher and the task scheduler. None of the
        /// handlers marks an exception as handled or observed, so after logging, each runtime still
        /// does what it would have done anyway.
        /// </summary>
        private void SetupUnhandledException()
        {
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                LogUnhandledException((Exception)e.ExceptionObject, "AppDomain.CurrentDomain.UnhandledException");
            };

            DispatcherUnhandledException += (s, e) =>
            {
                LogUnhandledException(e.Exception, "Application.Current.DispatcherUnhandledException");
            };

            TaskScheduler.UnobservedTaskException += (s, e) =>
            {
                LogUnhandledException(e.Exception, "TaskScheduler.UnobservedTaskException");
            };

            Current.DispatcherUnhandledException += (s, e) =>
            {
                LogUnhandledException(e.Exception, "TaskScheduler.UnobservedTaskException");
            };
        }

        /// <summary>
        /// The message starts out naming the source. If reading the assembly name succeeds, that
        /// text is replaced by the assembly name and version, so the source label stays only when
        /// reflection fails. The finally block logs the original exception as fatal in every case,
        /// after any reflection error has been logged.
        /// </summary>
        private void LogUnhandledException(Exception exception, string source)
        {
            var message = "Unhandled exception (" + source + ")";
            try
            {
                var assemblyName = Assembly.GetExecutingAssembly().GetName();
                message = string.Format("Unhandled exception in {0} v{1}", assemblyName.Name, assemblyName.Version);
            }
            catch (Exception ex)
            {
                IoC.Logger.Fatal(ex.Message, ex);
            }
            finally
            {
                IoC.Logger.Fatal(message, exception);
            }
        }

        /// <summary>
        /// Only the first command-line argument is used, and it becomes the file path to open. Any
        /// other arguments are ignored.
        /// </summary>
        private void SetupFileLocation(StartupEventArgs e)
        {
            if (e != null && e.Args.Length != 0)
            {
                IoC.Logger.Debug(e.Args[0]);
                IoC.Get<IDefaultFileLocations>().FilePath = e.Args[0];
                return;
            }

            // With no arguments there is no file to open, so the file-name view model is given a
            // null path.
            IoC.Get<FileNameViewModel>().SetFileNameFromFullPath(null);
        }

        /// <summary>
        /// Registers the data and file services. The unit of work and the StruXML database are
        /// singletons, so every consumer resolves the same instance and sees the same loaded data.
        /// The other bindings here, apart from the print-settings and saving-file-type ones, are
        /// transient.
        /// </summary>
        private void ServiceSetup()
        {
            IoC.Kernel.Bind<IUnitOfWork>().To<UnitOfWork>().InSingletonScope();
            IoC.Kernel.Bind<IPrefabSettingsRepository>().To<PrefabSettingsRepository>();
            IoC.Kernel.Bind<IDatabaseStruXML>().To<DatabaseStruXML>().InSingletonScope();
            IoC.Kernel.Bind<IDatabaseDimension>().To<DatabaseDimension>();
            IoC.Kernel.Bind<IDatabasePrefabSettings>().To<DatabasePrefabSettings>();
            IoC.Kernel.Bind<IExport>().To<Export>();
            IoC.Kernel.Bind<IImport>().To<Import>();
            IoC.Kernel.Bind<IDecimalSettings>().To<DecimalSettings>();
            IoC.Kernel.Bind<IPrinter>().To<Printer>();
            IoC.Kernel.Bind<IOpenAfterPrintSettings>().To<OpenAfterPrintSettings>().InSingletonScope();
            IoC.Kernel.Bind<ISupportSavingFileTypes>().To<SupportSavingFileTypes>().InSingletonScope();
        }

        /// <summary>
        /// Registers the services that turn StruXML data into domain models, plus the design and
        /// optimization services that work on them. Only the edge-type converter is a singleton
        /// among the converters. Everything else in the first block gets a new instance on each
        /// resolve.
        /// </summary>
        private void SetupConverters()
        {
            IoC.Kernel.Bind<IPlaneManager>().To<PlaneManager>();
            IoC.Kernel.Bind<IElementRepository>().To<ElementRepository>();
            IoC.Kernel.Bind<IEdgeTypeConverter>().To<EdgeTypeConverter>().InSingletonScope();
            IoC.Kernel.Bind<IProjectInformationConverterService>().To<ProjectInformationConverterService>();
            IoC.Kernel.Bind<IPrintSettingsConverterService>().To<PrintSettingsConverterService>();
            IoC.Kernel.Bind<IEdgeTypeLibraryConverter>().To<EdgeTypeLibraryConverter>();
            IoC.Kernel.Bind<IPointConnectionTypeLibraryConverter>().To<PointConnectionTypeLibraryConverter>();
            IoC.Kernel.Bind<IPointConnectionConverterService>().To<PointConnectionConverterService>();
            IoC.Kernel.Bind<IElementConverterService>().To<ElementConverterService>();
            IoC.Kernel.Bind<IMaterialConverterService>().To<MaterialConverterService>();
            IoC.Kernel.Bind<IAxisConverterService>().To<AxisConverterService>();
            IoC.Kernel.Bind<IStoreyConverterService>().To<StoreyConverterService>();
            IoC.Kernel.Bind<ILoadCombinationLoadCaseConverterService>().To<LoadCombinationLoadCaseConverterService>();
            IoC.Kernel.Bind<ILoadCombinationConverterService>().To<LoadCombinationConverterService>();
            IoC.Kernel.Bind<ILoadCaseConverterService>().To<LoadCaseConverterService>();
            IoC.Kernel.Bind<IPointLoadConverterService>().To<PointLoadConverterService>();
            IoC.Kernel.Bind<ILineLoadConverterService>().To<LineLoadConverterService>();
            IoC.Kernel.Bind<ILineSupportConverterService>().To<LineSupportConverterService>();
            IoC.Kernel.Bind<IPointSupportConverterService>().To<PointSupportConverterService>();
            IoC.Kernel.Bind<ISlabTypeConverterService>().To<SlabTypeConverterService>();
            IoC.Kernel.Bind<ISectionConverterService>().To<SectionConverterService>();
            IoC.Kernel.Bind<ISectionMaterialConverterService>().To<SectionMaterialConverterService>();
            IoC.Kernel.Bind<ISectionService>().To<SectionService>();
            IoC.Kernel.Bind<IBarTypeConverterService>().To<BarTypeConverterService>();
            IoC.Kernel.Bind<IFictitiousShellTypeConverterService>().To<FictitiousShellTypeConverterService>();
            IoC.Kernel.Bind<IPanelTypeConverterService>().To<PanelTypeConverterService>();
            IoC.Kernel.Bind<ICoverTypeConverterService>().To<CoverTypeConverterService>();
            IoC.Kernel.Bind<IConvertStruXML>().To<ConvertStruXML>();

            IoC.Kernel.Bind<IElementJoinedMarkService>().To<ElementJoinedMarkService>();
            IoC.Kernel.Bind<IElementService>().To<ElementService>();
            IoC.Kernel.Bind<IBuildingService>().To<BuildingServiceService>();
            IoC.Kernel.Bind<IMaterialService>().To<MaterialService>();
            IoC.Kernel.Bind<IBarService>().To<BarService>();
            IoC.Kernel.Bind<IBarSectionService>().To<BarSectionService>();
            IoC.Kernel.Bind<IConcealedBarService>().To<ConcealedBarService>();
            IoC.Kernel.Bind<IDimensionResults>().To<Converters.FEMDesignResults.ConvertToDimensionResults.DimensionResults>();
            IoC.Kernel.Bind<IAssignLoads>().To<AssignLoads>();
            IoC.Kernel.Bind<IFEMResults>().To<Converters.FEMDesignResults.ConvertToFEMResults.FEMResults>();

            IoC.Kernel.Bind<IDataTransferObjectConverter>().To<DataTransferObjectConverter>();
            IoC.Kernel.Bind<ILoadCombinationLoadCaseRepository>().To<LoadCombinationLoadCaseRepository>();
            IoC.Kernel.Bind<IAnchorageDesignValues>().To<AnchorageDesignValues>();
            IoC.Kernel.Bind<ITrussForce>().To<TrussForce>();
            IoC.Kernel.Bind<IConcreteDesignValues>().To<ConcreteDesignValues>();
            IoC.Kernel.Bind<IConcretePartialCoefficient>().To<ConcretePartialCoefficient>();
            IoC.Kernel.Bind<IAnchorage>().To<Anchorage>();
            IoC.Kernel.Bind<IOtherProjectInformation>().To<OtherProjectInformation>();
            IoC.Kernel.Bind<IJoinLoads>().To<JoinLoads>();
            IoC.Kernel.Bind<ILoadsInLoadCombinations>().To<LoadsInLoadCombinations>();
            IoC.Kernel.Bind<ILoadCombinationManager>().To<LoadCombinationManager>();
            IoC.Kernel.Bind<ILoadCombinationService>().To<LoadCombinationService>();
            IoC.Kernel.Bind<IForceEdgeConnectionManager>().To<ForceEdgeConnectionManager>();
            IoC.Kernel.Bind<IDesignEdgeConnectionManager>().To<DesignEdgeConnectionManager>();
            IoC.Kernel.Bind<IDesignEdgeConnectionCapacityUtilizationManager>().To<DesignEdgeConnectionCapacityUtilizationManager>();
            IoC.Kernel.Bind<IPlasticElementsBuilder>().To<PlasticElementsBuilder>();
            IoC.Kernel.Bind<IOptimizationEngine>().To<OptimizationEngine>();
            // Model optimization resolves to the full-model mode, while the optimization progress
            // dialog bound during setup is the storey-mode one. The two bindings are independent.
            IoC.Kernel.Bind<IOptimizeModel>().To<OptimizeFullModelMode>();

            IoC.Kernel.Bind<IStruXMLValidator>().To<StruXMLValidator>();
            IoC.Kernel.Bind<IAnchorageCapacityUtilizationManager>().To<AnchorageCapacityUtilizationManager>();
            IoC.Kernel.Bind<IApplicationInformation>().To<ApplicationInformation>();
            IoC.Kernel.Bind<IBuildingSelector>().To<BuildingSelector>().InSingletonScope();
            // The PDF builder, StruXML fluent API, building selector and user manual view model
            // are singletons, so their state lasts across pages and print runs.
            IoC.Kernel.Bind<IPdfBuilder>().To<iTextBuilder>().InSingletonScope();
            IoC.Kernel.Bind<IFluentStruXML>().To<FluentStruXML>().InSingletonScope();
            IoC.Kernel.Bind<UserManualViewModel>().ToSelf().InSingletonScope();
            // The 3D page builds the model and its preview image that the printed front page waits for.
            IoC.Kernel.Bind<PribeDex.Eyeshot_src.ViewModels.EyeshotVM>().ToSelf().InSingletonScope();
            IoC.Kernel.Bind<INewTreeViewUserManualItem>().To<TreeViewHeaderViewModelBuilder>();
            IoC.Kernel.Bind<IExcelBuilder>().To<ExcelBuilder>();
            IoC.Kernel.Bind<IPrintShells>().To<PrintShells>();
            IoC.Kernel.Bind<IPrintBars>().To<PrintBars>();
            IoC.Kernel.Bind<IPrintTimeEstimation>().To<PrintTimeEstimation>();
            // The StruXML result bindings are added from here, so they are registered as part of
            // the converter setup, not directly from ApplicationSetup.
            AddStruXML();
        }

        /// <summary>
        /// Registers the services that convert and select StruXML results and build StruXML output.
        /// All of them are transient.
        /// </summary>
        private void AddStruXML()
        {
            IoC.Kernel.Bind<IStruXMLConverter>().To<StruXMLConverter>();
            IoC.Kernel.Bind<IStruXMLReactionConverter>().To<StruXMLReactionConverter>();
            IoC.Kernel.Bind<IStruXMLShellEdgeConnectionsResult>().To<StruXMLShellEdgeConnectionsResult>();
            IoC.Kernel.Bind<IStruXMLResultSelection>().To<StruXMLResultSelection>();
            IoC.Kernel.Bind<IStruXMLBuilder>().To<StruXMLBuilder>();
        }

        /// <summary>
        /// DomainLanguage and the supported-language list are singletons, so a language chosen
        /// through ISetLanguage applies to the one shared instance.
        /// </summary>
        private void SetupLanguagePackages()
        {
            IoC.Kernel.Bind<DomainLanguage>().ToSelf().InSingletonScope();
            IoC.Kernel.Bind<ISupportedLanguages>().To<SupportedLanguages>().InSingletonScope();
            IoC.Kernel.Bind<ISetLanguage>().To<SetLanguage>();
        }

        private void EdgeConnectionSetup()
        {
            IoC.Kernel.Bind<IEdgeConnection>().To<EdgeConnection>();
        }

        /// <summary>
        /// The StartLicense setup runs first. The check then goes through the singleton license
        /// handler registered during setup, so both steps share one handler instance.
        /// </summary>
        private void SetupLicense()
        {
            IoC.Get<StartLicense>().LicenseSetupPrefab();
            IoC.Get<ILicenseHandlerFlex>().CheckLicense();
        }
    }
}
