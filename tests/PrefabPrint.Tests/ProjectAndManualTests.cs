using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Common.Enum;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using Domain.Language;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Ninject;
using PrefabPrint.Implementations.Domain.UnitOfWork;
using PrefabPrint.PlasticOptimization;
using PrefabPrint.PlasticOptimization.Dialog;
using PrefabPrint.PlasticOptimization.OptimizationModes;
using PrefabPrint.UserManual;
using PrefabPrint.ViewModels.Pages;
using PrefabPrint.ViewModels.UserManual;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// Project information and its saved defaults, the user manual's tree, and the languages the
    /// program switches between, with the kernel set up as App sets it up.
    /// </summary>
    [Collection("Kernel")]
    public class ProjectAndManualTests
    {
        [Fact]
        public void ProjectInformationEditsLandInTheProjectAndSavedDefaultsAreReadBackByTheNextRun()
        {
            AppKernel.SetUp();
            // An empty project whose compression zone is plastic, so plastic optimisation is offered.
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.Reset();
            unitOfWork.Size = 0;
            unitOfWork.OtherProjectInformationRepository.SetCompressionZone(CompressionZoneEnum.PlasticityClass);
            var defaults = unitOfWork.PrefabSettingsRepository;
            var compressionZone = defaults.GetCompressionZone();
            var nationalAnnex = defaults.GetNationalAnnex();
            var redistributionType = defaults.GetRedistributionType();
            try
            {
                var viewModel = IoC.Get<ProjectInformationViewModel>();
                Assert.True(viewModel.IsPlasticOptimizationVisible);

                viewModel.SelectedNationalAnnex = NationalAnnexEnum.Denmark;
                viewModel.SelectedPlasticOptimizationType = RedistributionTypeEnum.PlasticOptimized;

                Assert.Equal(NationalAnnexEnum.Denmark, unitOfWork.OtherProjectInformationRepository.GetNationalAnnex());
                Assert.Equal(RedistributionTypeEnum.PlasticOptimized, unitOfWork.OtherProjectInformationRepository.GetRedistributionType());
                // The save icons show while the project differs from the defaults.
                Assert.True(viewModel.IsNationalAnnexSaveSettingsIconVisible);
                Assert.True(viewModel.IsPlasticOptimizationSaveSettingsIconVisible);

                viewModel.SaveSelectedCompressionZoneAsDefaultCommand.Execute(null);
                viewModel.SaveSelectedNationalAnnexAsDefaultCommand.Execute(null);
                viewModel.SaveSelectedPlasticOptimizationTypeAsDefaultCommand.Execute(null);
                Assert.False(viewModel.IsNationalAnnexSaveSettingsIconVisible);
                Assert.False(viewModel.IsPlasticOptimizationSaveSettingsIconVisible);

                // The next run: a new unit of work reads the saved settings file and starts from them.
                var nextRun = new ProjectInformationViewModel(IoC.Kernel.Get<UnitOfWork>(), IoC.Get<IElementService>());
                Assert.Equal(CompressionZoneEnum.PlasticityClass, nextRun.SelectedCompressionZone);
                Assert.Equal(NationalAnnexEnum.Denmark, nextRun.SelectedNationalAnnex);
                Assert.Equal(RedistributionTypeEnum.PlasticOptimized, nextRun.SelectedPlasticOptimizationType);
            }
            finally
            {
                // The defaults, the project and the optimisation bindings go back as the other
                // tests of the kernel expect them.
                defaults.SetCompressionZone(compressionZone);
                defaults.SetNationalAnnex(nationalAnnex);
                defaults.SetRedistributionType(redistributionType);
                defaults.Save();
                PutBack(unitOfWork);
            }
        }

        /// <summary>
        /// A plastic optimisation type is only kept while the option is offered: with an elastic
        /// compression zone the page sets the project back to the calculation program's results.
        /// </summary>
        [Fact]
        public void AHiddenPlasticOptimisationTypeFallsBackToTheCalculationResults()
        {
            AppKernel.SetUp();
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.Reset();
            try
            {
                unitOfWork.OtherProjectInformationRepository.SetCompressionZone(CompressionZoneEnum.ElasticityClass);
                unitOfWork.OtherProjectInformationRepository.SetRedistributionType(RedistributionTypeEnum.PlasticOptimized);

                var viewModel = IoC.Get<ProjectInformationViewModel>();

                Assert.False(viewModel.IsPlasticOptimizationVisible);
                Assert.Equal(RedistributionTypeEnum.FEMDesign, viewModel.SelectedPlasticOptimizationType);
            }
            finally
            {
                PutBack(unitOfWork);
            }
        }

        /// <summary>
        /// An empty project, and the optimisation bindings that the project's redistribution type
        /// changes, back as App binds them.
        /// </summary>
        private static void PutBack(IUnitOfWork unitOfWork)
        {
            unitOfWork.Reset();
            IoC.Kernel.Rebind<IPlasticDialogOptimizationProgress>().To<PlasticDialogStoreyMode>();
            IoC.Kernel.Rebind<IOptimizeModel>().To<OptimizeFullModelMode>();
        }

        [Fact]
        public void UserManualTreeHoldsTheTopicsWithTheirVideosAndGuidesAndItsItemsSelectThemselves()
        {
            AppKernel.SetUp();
            var userManual = IoC.Get<UserManualViewModel>();

            var tree = userManual.TreeView;
            Assert.Equal(new[] { UserManualEnum.Modeling, UserManualEnum.Design, UserManualEnum.Loads },
                tree.Select(item => item.UserManualEnum).ToArray());
            Assert.Equal(new[] { "Modeling", "Design", "Loads" }, tree.Select(item => item.Header));
            Assert.Equal(new[] { UserManualEnum.ModelingVideos, UserManualEnum.ModelingStepByStepGuides },
                tree[0].SubLevel.Select(item => item.UserManualEnum).ToArray());
            Assert.Equal(new[] { UserManualEnum.DesignVideos, UserManualEnum.DesignStepByStepGuides },
                tree[1].SubLevel.Select(item => item.UserManualEnum).ToArray());
            Assert.Equal(new[] { "Video", "Step by step" }, tree[1].SubLevel.Select(item => item.Header));
            Assert.Equal(new[] { UserManualEnum.LoadsVideos }, tree[2].SubLevel.Select(item => item.UserManualEnum).ToArray());

            // Every item got its own command, which shows that item on the page.
            var guides = tree[1].SubLevel[1];
            guides.Command.Execute(null);
            Assert.Same(guides, userManual.SelectedUserManual);
            tree[2].Command.Execute(null);
            Assert.Same(tree[2], userManual.SelectedUserManual);
        }

        /// <summary>
        /// The language switch as far as Mono runs it. SetLanguage hands the culture to
        /// DomainLanguage and CommonLanguage, whose ChangeCulture sets it on each language class
        /// and refreshes WPF's data providers; both hold those providers in fields, so Mono cannot
        /// load them, and the switch is followed through the code. What it leaves to the language
        /// classes runs here: given each supported language's culture, as ChangeCulture gives it,
        /// each class finds every one of its strings in its resources, the English ones, as no
        /// other language has any.
        /// </summary>
        [Fact]
        public void EveryLanguageClassFindsItsEnglishStringsInEachSupportedLanguage()
        {
            AppKernel.SetUp();
            var languages = IoC.Get<ISupportedLanguages>().GetLanguages().ToList();
            Assert.Equal(new[] { "da-DK", "en-GB", "sv-SE" }, languages.Select(language => language.LanguageTag));

            var languageClasses = LoadableTypes(typeof(Domain.Language.DesignErrors.DesignErrorsLanguage).Assembly)
                .Concat(LoadableTypes(typeof(Common.Language.CommonLanguage).Assembly))
                .Where(type => type.Name.EndsWith("Language") && type.GetProperty("Culture") != null)
                .ToList();
            Assert.NotEmpty(languageClasses);

            try
            {
                foreach (var languageClass in languageClasses)
                {
                    var texts = languageClass.GetProperties().Where(property => property.PropertyType == typeof(string)).ToList();
                    var instance = Activator.CreateInstance(languageClass);
                    var english = texts.Select(text => (string)text.GetValue(instance)).ToList();
                    Assert.All(english, Assert.NotNull);

                    foreach (var language in languages)
                    {
                        languageClass.GetProperty("Culture").SetValue(null, new CultureInfo(language.LanguageTag));
                        Assert.Equal(english, texts.Select(text => (string)text.GetValue(instance)));
                    }
                }
            }
            finally
            {
                foreach (var languageClass in languageClasses)
                    languageClass.GetProperty("Culture").SetValue(null, null);
            }
        }

        /// <summary>
        /// The language classes, found by their embedded strings: DomainLanguage and CommonLanguage
        /// hold WPF's data providers, so Mono cannot load them, and a failed load would stay
        /// failed for the other tests.
        /// </summary>
        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            return assembly.GetManifestResourceNames()
                .Where(name => name.EndsWith(".resources"))
                .Select(name => assembly.GetType(name.Substring(0, name.Length - ".resources".Length)))
                .Where(type => type != null);
        }
    }
}
