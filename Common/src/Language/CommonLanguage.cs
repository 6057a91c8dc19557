/*
 * Gathers the application's localized text sections in one place. It offers factory methods that
 * each create a fresh language object, ObjectDataProvider instances fetched by key from the WPF
 * application resources and cached on first use, a culture switch, and Ninject registrations.
 * ChangeCulture writes one culture into the static Culture of all 26 language classes and then
 * refreshes every provider, so bindings that go through those providers read their text again in
 * that culture. SetupLanguageIoC registers the same 26 classes with the shared kernel. The fields,
 * factories, providers, culture assignments, bindings and refresh calls list the sections in the
 * same order, and a new section needs an entry in each of these lists.
 */
using System;
using Ninject.Parameters;

namespace Common.Language
{
    /// <summary>
    /// Holds no state except the provider cache, so several instances can exist side by side. Each
    /// instance fills its own cache, but all of them end up with the same resource objects, because
    /// they read from the same Application.Current resources.
    /// </summary>
    public class CommonLanguage
    {
        /// <summary>
        /// Each field below caches one provider and stays null until its property is first read.
        /// After that it keeps the object it found even if the resource dictionary entry is later
        /// replaced, so swapping a provider in the resources at run time is not seen here.
        /// </summary>
        private System.Windows.Data.ObjectDataProvider defaultProvider;
        private System.Windows.Data.ObjectDataProvider mainWindowProvider;
        private System.Windows.Data.ObjectDataProvider fileControlProvider;
        private System.Windows.Data.ObjectDataProvider openFileControlProvider;
        private System.Windows.Data.ObjectDataProvider saveFileControlProvider;
        private System.Windows.Data.ObjectDataProvider settingsProvider;
        private System.Windows.Data.ObjectDataProvider fileManagerProvider;
        private System.Windows.Data.ObjectDataProvider closeOpenFileDialogProvider;
        private System.Windows.Data.ObjectDataProvider defaultProjectInformationProvider;
        private System.Windows.Data.ObjectDataProvider buildingElementsProvider;
        private System.Windows.Data.ObjectDataProvider geometryProvider;
        private System.Windows.Data.ObjectDataProvider mechanicsProvider;
        private System.Windows.Data.ObjectDataProvider architectureProvider;
        private System.Windows.Data.ObjectDataProvider actionsOnStructuresProvider;
        private System.Windows.Data.ObjectDataProvider printHeaderProvider;
        private System.Windows.Data.ObjectDataProvider aboutProvider;
        private System.Windows.Data.ObjectDataProvider variableNamesProvider;
        private System.Windows.Data.ObjectDataProvider toolTipsProvider;
        private System.Windows.Data.ObjectDataProvider eurocode2Provider;
        private System.Windows.Data.ObjectDataProvider materialPropertiesProvider;
        private System.Windows.Data.ObjectDataProvider eurocode5Provider;
        private System.Windows.Data.ObjectDataProvider dialogsProvider;
        private System.Windows.Data.ObjectDataProvider eurocodesProvider;
        private System.Windows.Data.ObjectDataProvider buttonsProvider;
        private System.Windows.Data.ObjectDataProvider materialTypesProvider;
        private System.Windows.Data.ObjectDataProvider mathProvider;

        /// <summary>
        /// Every call returns a new DefaultLanguage, so the factories never share or cache an
        /// object. Callers that need one instance throughout must keep the returned reference
        /// themselves.
        /// </summary>
        public Default.DefaultLanguage GetDefaultLanguageInstance() { return new Default.DefaultLanguage(); }

        /// <summary>
        /// Same pattern as the factory above: a new object on every call. The factories do not
        /// depend on the Ninject bindings set up further down.
        /// </summary>
        public MainWindow.MainWindowLanguage GetMainWindowLanguageInstance() { return new MainWindow.MainWindowLanguage(); }

        public FileControl.FileControlLanguage GetFileControlLanguageInstance() { return new FileControl.FileControlLanguage(); }

        public OpenFileControl.OpenFileControlLanguage GetOpenFileControlLanguageInstance() { return new OpenFileControl.OpenFileControlLanguage(); }

        public SaveFileControl.SaveFileControlLanguage GetSaveFileControlLanguageInstance() { return new SaveFileControl.SaveFileControlLanguage(); }

        public Settings.SettingsLanguage GetSettingsLanguageInstance() { return new Settings.SettingsLanguage(); }

        public FileManager.FileManagerLanguage GetFileManagerLanguageInstance() { return new FileManager.FileManagerLanguage(); }

        public CloseOpenFileDialog.CloseOpenFileDialogLanguage GetCloseOpenFileDialogLanguageInstance() { return new CloseOpenFileDialog.CloseOpenFileDialogLanguage(); }

        /// <summary>
        /// Returns a new object on each call. As with every factory here, the namespace part of the
        /// type matches the section name, and this name is also the provider resource key minus its
        /// provider suffix.
        /// </summary>
        public DefaultProjectInformation.DefaultProjectInformationLanguage GetDefaultProjectInformationLanguageInstance() { return new DefaultProjectInformation.DefaultProjectInformationLanguage(); }

        public BuildingElements.BuildingElementsLanguage GetBuildingElementsLanguageInstance() { return new BuildingElements.BuildingElementsLanguage(); }

        public Geometry.GeometryLanguage GetGeometryLanguageInstance() { return new Geometry.GeometryLanguage(); }

        public Mechanics.MechanicsLanguage GetMechanicsLanguageInstance() { return new Mechanics.MechanicsLanguage(); }

        public Architecture.ArchitectureLanguage GetArchitectureLanguageInstance() { return new Architecture.ArchitectureLanguage(); }

        public ActionsOnStructures.ActionsOnStructuresLanguage GetActionsOnStructuresLanguageInstance() { return new ActionsOnStructures.ActionsOnStructuresLanguage(); }

        public PrintHeader.PrintHeaderLanguage GetPrintHeaderLanguageInstance() { return new PrintHeader.PrintHeaderLanguage(); }

        public About.AboutLanguage GetAboutLanguageInstance() { return new About.AboutLanguage(); }

        public VariableNames.VariableNamesLanguage GetVariableNamesLanguageInstance() { return new VariableNames.VariableNamesLanguage(); }

        public ToolTips.ToolTipsLanguage GetToolTipsLanguageInstance() { return new ToolTips.ToolTipsLanguage(); }

        public Eurocode2.Eurocode2Language GetEurocode2LanguageInstance() { return new Eurocode2.Eurocode2Language(); }

        public MaterialProperties.MaterialPropertiesLanguage GetMaterialPropertiesLanguageInstance() { return new MaterialProperties.MaterialPropertiesLanguage(); }

        public Eurocode5.Eurocode5Language GetEurocode5LanguageInstance() { return new Eurocode5.Eurocode5Language(); }

        public Dialogs.DialogsLanguage GetDialogsLanguageInstance() { return new Dialogs.DialogsLanguage(); }

        public Eurocodes.EurocodesLanguage GetEurocodesLanguageInstance() { return new Eurocodes.EurocodesLanguage(); }

        public Buttons.ButtonsLanguage GetButtonsLanguageInstance() { return new Buttons.ButtonsLanguage(); }

        public MaterialTypes.MaterialTypesLanguage GetMaterialTypesLanguageInstance() { return new MaterialTypes.MaterialTypesLanguage(); }

        /// <summary>
        /// Math here is the Common.Language.Math namespace, not System.Math. The namespace part is
        /// needed, because MathLanguage lives in that nested namespace.
        /// </summary>
        public Math.MathLanguage GetMathLanguageInstance() { return new Math.MathLanguage(); }

        // -----
        // - Providers -
        // -----
        public System.Windows.Data.ObjectDataProvider DefaultProvider
        {
            get
            {
                // The first read finds the field null, looks up the key "DefaultLanguage" in the
                // application resources, casts the result and stores it. Every later read returns
                // the stored object with no lookup. The lookup throws if Application.Current is
                // null, if no resource has that key, or if the resource is not an
                // ObjectDataProvider. In any of those cases nothing is cached, so the next read
                // tries again.
                return defaultProvider ?? (defaultProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("DefaultLanguage"));
            }
        }

        /// <summary>
        /// Follows the same lazy lookup as DefaultProvider, with the key "MainWindowLanguage". Each
        /// provider's key is its section name followed by "Language".
        /// </summary>
        public System.Windows.Data.ObjectDataProvider MainWindowProvider
        {
            get
            {
                return mainWindowProvider ?? (mainWindowProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("MainWindowLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider FileControlProvider
        {
            get
            {
                return fileControlProvider ?? (fileControlProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("FileControlLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider OpenFileControlProvider
        {
            get
            {
                // Reads the "OpenFileControlLanguage" resource on first use and returns the cached
                // object afterwards. The key string must match the x:Key used where the resource
                // is declared, or the lookup throws on first read.
                return openFileControlProvider ?? (openFileControlProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("OpenFileControlLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider SaveFileControlProvider
        {
            get
            {
                return saveFileControlProvider ?? (saveFileControlProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("SaveFileControlLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider SettingsProvider
        {
            get
            {
                return settingsProvider ?? (settingsProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("SettingsLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider FileManagerProvider
        {
            get
            {
                return fileManagerProvider ?? (fileManagerProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("FileManagerLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider CloseOpenFileDialogProvider
        {
            get
            {
                // Uses the key "CloseOpenFileDialogLanguage". Like the other providers it is
                // resolved only when read, so a wrong key shows up at the first read, often inside
                // RefreshResources, and not when the class is built.
                return closeOpenFileDialogProvider ?? (closeOpenFileDialogProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("CloseOpenFileDialogLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider DefaultProjectInformationProvider
        {
            get
            {
                return defaultProjectInformationProvider ?? (defaultProjectInformationProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("DefaultProjectInformationLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider BuildingElementsProvider
        {
            get
            {
                return buildingElementsProvider ?? (buildingElementsProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("BuildingElementsLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider GeometryProvider
        {
            get
            {
                return geometryProvider ?? (geometryProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("GeometryLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider MechanicsProvider
        {
            get
            {
                return mechanicsProvider ?? (mechanicsProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("MechanicsLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider ArchitectureProvider
        {
            get
            {
                return architectureProvider ?? (architectureProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("ArchitectureLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider ActionsOnStructuresProvider
        {
            get
            {
                return actionsOnStructuresProvider ?? (actionsOnStructuresProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("ActionsOnStructuresLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider PrintHeaderProvider
        {
            get
            {
                // Follows the same cache-or-find pattern, with the key "PrintHeaderLanguage".
                return printHeaderProvider ?? (printHeaderProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("PrintHeaderLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider AboutProvider
        {
            get
            {
                return aboutProvider ?? (aboutProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("AboutLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider VariableNamesProvider
        {
            get
            {
                return variableNamesProvider ?? (variableNamesProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("VariableNamesLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider ToolTipsProvider
        {
            get
            {
                return toolTipsProvider ?? (toolTipsProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("ToolTipsLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider Eurocode2Provider
        {
            get
            {
                // Looks up "Eurocode2Language" once and caches it. The digit is part of the
                // resource key and of the class name, and the same applies to Eurocode5 below.
                return eurocode2Provider ?? (eurocode2Provider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("Eurocode2Language"));
            }
        }

        public System.Windows.Data.ObjectDataProvider MaterialPropertiesProvider
        {
            get
            {
                return materialPropertiesProvider ?? (materialPropertiesProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("MaterialPropertiesLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider Eurocode5Provider
        {
            get
            {
                return eurocode5Provider ?? (eurocode5Provider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("Eurocode5Language"));
            }
        }

        public System.Windows.Data.ObjectDataProvider DialogsProvider
        {
            get
            {
                return dialogsProvider ?? (dialogsProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("DialogsLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider EurocodesProvider
        {
            get
            {
                return eurocodesProvider ?? (eurocodesProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("EurocodesLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider ButtonsProvider
        {
            get
            {
                return buttonsProvider ?? (buttonsProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("ButtonsLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider MaterialTypesProvider
        {
            get
            {
                return materialTypesProvider ?? (materialTypesProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("MaterialTypesLanguage"));
            }
        }

        public System.Windows.Data.ObjectDataProvider MathProvider
        {
            get
            {
                // This is the last of the 26 providers. RefreshResources reads it last, so a
                // missing "MathLanguage" resource only shows up after the other 25 have already
                // refreshed.
                return mathProvider ?? (mathProvider = (System.Windows.Data.ObjectDataProvider)System.Windows.Application.Current.FindResource("MathLanguage"));
            }
        }

        // -----
        // - Changing Culture -
        // -----
        public void ChangeCulture(System.Globalization.CultureInfo culture)
        {
            // Sets the culture on every language class before any refresh. All assignments go to
            // static properties, so the change affects every user of these classes across the
            // process, not just this instance. The value is passed on unchanged, and this method
            // does not check for null.
            Default.DefaultLanguage.Culture = culture;
            MainWindow.MainWindowLanguage.Culture = culture;
            FileControl.FileControlLanguage.Culture = culture;
            OpenFileControl.OpenFileControlLanguage.Culture = culture;
            SaveFileControl.SaveFileControlLanguage.Culture = culture;
            Settings.SettingsLanguage.Culture = culture;
            FileManager.FileManagerLanguage.Culture = culture;
            CloseOpenFileDialog.CloseOpenFileDialogLanguage.Culture = culture;
            DefaultProjectInformation.DefaultProjectInformationLanguage.Culture = culture;
            BuildingElements.BuildingElementsLanguage.Culture = culture;
            Geometry.GeometryLanguage.Culture = culture;
            Mechanics.MechanicsLanguage.Culture = culture;
            Architecture.ArchitectureLanguage.Culture = culture;
            ActionsOnStructures.ActionsOnStructuresLanguage.Culture = culture;
            PrintHeader.PrintHeaderLanguage.Culture = culture;
            About.AboutLanguage.Culture = culture;
            VariableNames.VariableNamesLanguage.Culture = culture;
            ToolTips.ToolTipsLanguage.Culture = culture;
            Eurocode2.Eurocode2Language.Culture = culture;
            MaterialProperties.MaterialPropertiesLanguage.Culture = culture;
            Eurocode5.Eurocode5Language.Culture = culture;
            Dialogs.DialogsLanguage.Culture = culture;
            Eurocodes.EurocodesLanguage.Culture = culture;
            Buttons.ButtonsLanguage.Culture = culture;
            MaterialTypes.MaterialTypesLanguage.Culture = culture;
            // Make the final culture assignment before refreshing. A section missing from this
            // list would keep its old culture while its provider still refreshes, so its bound
            // text would stay in the previous language.
            Math.MathLanguage.Culture = culture;

            // The refresh must come after all the assignments above. Refreshing first would make
            // the providers query the old culture, and the screen would show the new language only
            // after the next refresh.
            RefreshResources();
        }

        // - Inversion of Conctrol

        public void SetupLanguageIoC()
        {
            // Registers each language class with the shared kernel as a binding to itself. No
            // scope is given, so Ninject's default transient scope applies, and each resolve
            // creates a new object, as the factory methods do. Call this once. A second call adds
            // a second binding for each type, and Ninject then reports more than one matching
            // binding when one of them is resolved.
            InversionOfControl.Base.IoC.Kernel.Bind<Default.DefaultLanguage>()
                                                .ToSelf();

            // The same ToSelf binding is repeated for each section in the same order as the fields
            // and factories. This keeps a missing or duplicated section easy to spot across the
            // lists.
            InversionOfControl.Base.IoC.Kernel.Bind<MainWindow.MainWindowLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<FileControl.FileControlLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<OpenFileControl.OpenFileControlLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<SaveFileControl.SaveFileControlLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<Settings.SettingsLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<FileManager.FileManagerLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<CloseOpenFileDialog.CloseOpenFileDialogLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<DefaultProjectInformation.DefaultProjectInformationLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<BuildingElements.BuildingElementsLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<Geometry.GeometryLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<Mechanics.MechanicsLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<Architecture.ArchitectureLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<ActionsOnStructures.ActionsOnStructuresLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<PrintHeader.PrintHeaderLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<About.AboutLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<VariableNames.VariableNamesLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<ToolTips.ToolTipsLanguage>()
                                                .ToSelf();

            // Bindings for Eurocode2 and Eurocode5 are separate from the Eurocodes binding further
            // down, because they are distinct types in distinct namespaces.
            InversionOfControl.Base.IoC.Kernel.Bind<Eurocode2.Eurocode2Language>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<MaterialProperties.MaterialPropertiesLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<Eurocode5.Eurocode5Language>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<Dialogs.DialogsLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<Eurocodes.EurocodesLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<Buttons.ButtonsLanguage>()
                                                .ToSelf();

            InversionOfControl.Base.IoC.Kernel.Bind<MaterialTypes.MaterialTypesLanguage>()
                                                .ToSelf();

            // Final binding. A section left out of this method can still be created through its
            // factory method, but it cannot be resolved from the kernel unless Ninject's implicit
            // self-binding supplies it.
            InversionOfControl.Base.IoC.Kernel.Bind<Math.MathLanguage>()
                                                .ToSelf();
        }

        /// <summary>
        /// Reads each provider property in turn, which also triggers the first resource lookup for
        /// any provider not yet cached. Calling ChangeCulture once therefore resolves all 26 keys.
        /// A failing lookup stops the sequence: providers earlier in the list have refreshed and
        /// later ones have not, while every Culture was already set.
        /// </summary>
        private void RefreshResources()
        {
            // Each Refresh tells the ObjectDataProvider to query its data again, so bindings that
            // use it as a source pick up strings for the culture set just before.
            DefaultProvider.Refresh();
            MainWindowProvider.Refresh();
            FileControlProvider.Refresh();
            OpenFileControlProvider.Refresh();
            SaveFileControlProvider.Refresh();
            SettingsProvider.Refresh();
            FileManagerProvider.Refresh();
            CloseOpenFileDialogProvider.Refresh();
            DefaultProjectInformationProvider.Refresh();
            BuildingElementsProvider.Refresh();
            GeometryProvider.Refresh();
            MechanicsProvider.Refresh();
            ArchitectureProvider.Refresh();
            ActionsOnStructuresProvider.Refresh();
            PrintHeaderProvider.Refresh();
            AboutProvider.Refresh();
            VariableNamesProvider.Refresh();
            ToolTipsProvider.Refresh();
            Eurocode2Provider.Refresh();
            MaterialPropertiesProvider.Refresh();
            Eurocode5Provider.Refresh();
            DialogsProvider.Refresh();
            EurocodesProvider.Refresh();
            ButtonsProvider.Refresh();
            MaterialTypesProvider.Refresh();
            // Last refresh. A section missing here keeps showing text that was produced before the
            // culture change, even though its Culture was updated.
            MathProvider.Refresh();
        }
    }
}
