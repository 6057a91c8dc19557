using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Common.DataModels;
using Common.FileManagement;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.Services.Settings;
using Common.ViewModels;
using Common.ViewModels.FileControl;
using Common.ViewModels.Pages;
using Common.File.IO.Settings;
using Domain.File.IO;
using Domain.Services.Bar;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Bar.Truss;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.Services.Loads;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using Domain.Converter.Results;
using Domain.DataModels;
using Ninject;
using Ninject.Infrastructure;
using Ninject.Planning.Bindings;
using PrefabPrint.Dialogs.PREFABResult;
using PrefabPrint.FileWatch;
using PrefabPrint.Services.Loads.Builder.Line;
using PrefabPrint.Services.Loads.Join;
using PrefabPrint.Services.Reactions;
using PrefabPrint.Services.Location.Storey;
using PrefabPrint.ViewModels.MainWindow;
using Xunit;

namespace PrefabPrint.Tests
{
    [Collection("Kernel")]
    public class AppTests
    {
        /// <summary>
        /// Services whose implementation holds WPF types (the language providers, the page
        /// controls): Mono has no WPF, so only their binding is checked. ILog is named after the
        /// type it is injected into, so it is only had by injection.
        /// </summary>
        private static readonly Type[] WpfBound =
        {
            typeof(Common.Implementations.IApplicationPageHelpers), typeof(Domain.Language.DomainLanguage),
            typeof(Common.InversionOfControl.ISetLanguage), typeof(SettingsViewModel), typeof(log4net.ILog)
        };

        /// <summary>
        /// Types that code resolves with IoC.Get without App binding them.
        /// </summary>
        private static readonly Type[] ResolvedByCode =
        {
            typeof(ApplicationViewModel), typeof(SettingsViewModel), typeof(FileNameViewModel), typeof(DatabaseSettings),
            typeof(IDataServiceSettings), typeof(IUIManager), typeof(IDefaultFileLocations), typeof(WatchFEMDesignCalculation),
            typeof(DialogImportPREFABResults), typeof(LoadMerge2D), typeof(JoinLineLoads), typeof(GetBarShellResults),
            typeof(Get2DLineLoads), typeof(StoreyPlaneSelector), typeof(FlexLicenseHandler.StartLicense)
        };

        [Fact]
        public void EveryServiceThatAppBindsOrCodeResolvesResolves()
        {
            AppKernel.SetUp();

            var bound = ((Multimap<Type, IBinding>)typeof(KernelBase)
                    .GetField("bindings", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .GetValue(IoC.Kernel)).Where(pair => pair.Value.Any()).Select(pair => pair.Key).ToList();
            Assert.Contains(typeof(IUnitOfWork), bound);
            var failed = new List<string>();
            foreach (Type service in bound.Concat(ResolvedByCode).Except(WpfBound).Where(x => !x.ContainsGenericParameters).Distinct())
            {
                try
                {
                    Assert.NotNull(IoC.Kernel.Get(service));
                }
                catch (Exception exception)
                {
                    failed.Add(service.FullName + ": " + exception.GetBaseException().Message);
                }
            }

            Assert.True(failed.Count == 0, string.Join(Environment.NewLine, failed));
            Assert.All(WpfBound, service => Assert.NotEmpty(IoC.Kernel.GetBindings(service)));
        }

        /// <summary>
        /// The top menu's buttons choose the page that MainWindow shows; MainWindow gets the page's
        /// control from IApplicationPageHelpers, a WPF control, which Mono lacks.
        /// </summary>
        [Fact]
        public void TheTopMenuReachesEveryPage()
        {
            AppKernel.SetUp();
            // The menu's worker watches for a calculation for the rest of the run. xunit's
            // synchronization context waits for every worker begun under it, so the menu is made
            // outside it.
            var xunitContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            var menu = IoC.Kernel.Get<TopMenuControlViewModel>();
            SynchronizationContext.SetSynchronizationContext(xunitContext);
            var pages = new (ICommand Command, ApplicationPage Page)[]
            {
                (menu.Viewer3DPageCommand, OtherApplicationPage.Viewer3DPage),
                (menu.ExportPageCommand, OtherApplicationPage.ExportPage),
                (menu.PrintPageCommand, OtherApplicationPage.PrintPage),
                (menu.UserManualPageCommand, ApplicationPage.UserManual),
                (menu.SettingsPageCommand, ApplicationPage.SettingsPage),
                (menu.ProjectInformationPageCommand, OtherApplicationPage.ProjectInformationPage),
            };

            foreach (var (command, page) in pages)
            {
                command.Execute(null);
                Assert.Same(page, IoC.Get<ApplicationViewModel>().CurrentPage);
            }
        }
    }
}
