using System.IO;
using Common.File.IO.Settings;
using Common.FileManagement;
using Common.Implementations;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.Services.ProjectInformation;
using Common.Services.Settings;
using Common.ViewModels;
using Common.ViewModels.FileControl;
using Common.ViewModels.Pages;
using log4net;
using Ninject;
using PrefabPrint.Implementations.Common.InversionOfControl;
using PrefabPrint.Implementations.Common.Services;
using PrefabPrint.Implementations.Domain.UnitOfWork.Repositories;

namespace PrefabPrint
{
    /// <summary>
    /// Creates the kernel's base services, those that the rest of the bindings and the settings
    /// rest on. App.ApplicationSetup calls it first, before anything is resolved.
    /// </summary>
    public static class Implementation
    {
        /// <summary>
        /// The user's files (settings and log) go to the folder at path: the user's settings in
        /// UserSettings.json, apart from the project defaults that DatabasePrefabSettings keeps in
        /// Settings.json there. The log4net configuration in App.config writes to the logger path
        /// through the "LoggerPath" property set here.
        /// </summary>
        public static void SetupKernel(string path)
        {
            IKernel kernel = IoC.Kernel;
            kernel.Bind<FileNameViewModel>().ToSelf().InSingletonScope();
            kernel.Bind<ApplicationViewModel>().ToSelf().InSingletonScope();
            kernel.Bind<IFileManager>().To<FileManager>().InSingletonScope();
            kernel.Bind<IDefaultFileLocations>().To<DefaultFileLocations>().InSingletonScope()
                .OnActivation(locations =>
                {
                    locations.UserDirectoryLocation = path;
                    locations.OtherSettingsPathDirectoryPath = path;
                    locations.DefaultSettingsFilePath = Path.Combine(path, "UserSettings.json");
                    locations.LoggerPath = Path.Combine(path, "Logger.log");
                });
            GlobalContext.Properties["LoggerPath"] = kernel.Get<IDefaultFileLocations>().LoggerPath;
            kernel.Bind<DatabaseSettings>().ToSelf().InSingletonScope();
            kernel.Bind<IDatabaseSettings>().ToMethod(context => context.Kernel.Get<DatabaseSettings>());
            kernel.Bind<IDatabaseRecentFiles>().To<DatabaseRecentFiles>().InSingletonScope();
            kernel.Bind<IDataServiceSettings>().To<DataServiceSettings>().InSingletonScope();
            kernel.Bind<ILogger>().To<Logger>().InSingletonScope();
            kernel.Bind<IUIManager>().To<UIManager>().InSingletonScope();
            kernel.Bind<SettingsViewModel>().ToSelf().InSingletonScope();
            kernel.Bind<IGoToPage>().To<GoToPage>();
            kernel.Bind<IDefaultProjectInformationRepository>().To<DefaultProjectInformationRepository>().InSingletonScope();
        }
    }
}
