/*
 * Backs the top menu with commands that switch pages or pass files to import and export services
 * taken from IoC. It also exposes the IsVisibleImportFEMDesign flag for the import button. The
 * constructor may set that flag once, and afterwards a BackgroundWorker loop with no exit
 * recomputes it every second. The button shows when no file path is set and Calculation.struxml
 * exists in the temp directory, or when CurrentFileRecalculated matches Finished.txt to the open
 * project. The guid used for that match is stored in femDesignGuid. Only the FileSystemWatcher's
 * Changed handler writes it, and the worker thread reads it.
 */
using Common.DataModels;
using Common.FileManagement;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.ViewModels;
using Common.ViewModels.Base;
using Domain.DataModels;
using Domain.File.IO;
using Domain.UnitOfWork;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Input;

namespace PrefabPrint.ViewModels.MainWindow
{
    public class TopMenuControlViewModel : BaseViewModel
    {
        #region fields
        private readonly ApplicationViewModel applicationViewModel;
        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly IFileLocations fileLocations;
        private readonly string struXMLFileLocation;
        private readonly string finishFilePath;
        /// <summary>
        /// Guid from the first line of Finished.txt. It stays Guid.Empty until a parsable one is
        /// read, and while it is empty CurrentFileRecalculated returns false.
        /// </summary>
        private Guid femDesignGuid;
        private BackgroundWorker backgroundWorker;
        private readonly IUnitOfWork unitOfWork;
        private bool isVisibleImportFEMDesign;
        private FileSystemWatcher finishFileWatcher;
        #endregion

        #region Constructor
        public TopMenuControlViewModel(ApplicationViewModel applicationViewModel, IFileLocations fileLocations, IDefaultFileLocations defaultFileLocations, IUnitOfWork unitOfWork)
        {
            this.applicationViewModel = applicationViewModel;
            this.fileLocations = fileLocations;
            // Both paths are fixed at construction; the watcher, the loop and ImportFEMDesign look
            // only at these two files in the temp directory.
            struXMLFileLocation = fileLocations.TempDirectory + "\\Calculation.struxml";
            finishFilePath = fileLocations.TempDirectory + "\\Finished.txt";
            this.defaultFileLocations = defaultFileLocations;
            this.unitOfWork = unitOfWork;
            // Sets the initial visibility, so the button can appear before the worker's first
            // one-second tick.
            if (string.IsNullOrEmpty(defaultFileLocations.FilePath))
            {
                if (File.Exists(struXMLFileLocation))
                {
                    IsVisibleImportFEMDesign = true;
                }
            }
            // The watcher is created before the worker starts, so a finish-file change can already
            // fill femDesignGuid for the loop's first check.
            finishFileWatcher = Watch();
            SetupBackGroundWorker();
        }
        #endregion

        #region Commands

        public ICommand ProjectInformationPageCommand => new RelayCommand(() => { ApplicationPageToPage(OtherApplicationPage.ProjectInformationPage); });

        public ICommand Viewer3DPageCommand => new RelayCommand(() => { ApplicationPageToPage(OtherApplicationPage.Viewer3DPage); });

        public ICommand ExportPageCommand => new RelayCommand(() => { ApplicationPageToPage(OtherApplicationPage.ExportPage); });

        public ICommand PrintPageCommand => new RelayCommand(() => { ApplicationPageToPage(OtherApplicationPage.PrintPage); });

        public ICommand UserManualPageCommand => new RelayCommand(() => { IoC.Get<IGoToPage>().GoToUserManualPage(); });

        public ICommand SettingsPageCommand => new RelayCommand(() => { IoC.Get<IGoToPage>().GoToSettingsPage(); });

        /// <summary>
        /// Saves the open file: a .pfp in place, an opened .struxml through Save As.
        /// </summary>
        public ICommand SaveCommand => new RelayCommand(() => { IoC.Get<IExport>().ExportFile(defaultFileLocations.FilePath); });

        /// <summary>
        /// Imports Calculation.struxml from the temp directory, not the file in
        /// defaultFileLocations.FilePath.
        /// </summary>
        public ICommand ImportFEMDesign => new RelayCommand(() => { IoC.Get<IImport>().ImportFile(struXMLFileLocation); });
        #endregion

        #region Properties
        public bool IsVisibleImportFEMDesign
        {
            get => isVisibleImportFEMDesign;
            set
            {
                if (isVisibleImportFEMDesign == value)
                    return;
                isVisibleImportFEMDesign = value;
                OnPropertyChanged("IsVisibleImportFEMDesign");
            }
        }
        #endregion

        #region PageView
        private void ApplicationPageToPage(ApplicationPage page)
        {
            applicationViewModel.GoToPage(page, false);
        }
        #endregion

        #region BackgroundWorker
        private void SetupBackGroundWorker()
        {
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += IsFEMDesignImportIconVisibleProgress;
            backgroundWorker.WorkerReportsProgress = true;
            // DoWork runs on a thread-pool thread, so the loop below sets IsVisibleImportFEMDesign
            // off the thread that built this view model.
            backgroundWorker.RunWorkerAsync();
        }

        private void IsFEMDesignImportIconVisibleProgress(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                // Each pass waits one second first, so a new or changed file shows up after
                // roughly that delay.
                Thread.Sleep(1000);
                //Hvis fil i defaultlocation er null, men fil findes i temp-directory, view importknap
                if (string.IsNullOrEmpty(defaultFileLocations.FilePath) && File.Exists(struXMLFileLocation))
                {
                    IsVisibleImportFEMDesign = true;
                }
                else if (CurrentFileRecalculated())
                {
                    // Reached when a file path is set, or no struxml exists, and the open project
                    // has been recalculated since it was read.
                    IsVisibleImportFEMDesign = true;
                }
                else
                {
                    // Neither case holds; for example, a file is open and Finished.txt carries
                    // another project's guid.
                    IsVisibleImportFEMDesign = false;
                }

                (sender as BackgroundWorker)?.ReportProgress(0);
            }
        }
        #endregion

        #region File Watcher
        /// <summary>
        /// True only if Finished.txt exists, a guid has been read from it, that guid equals the
        /// open project's guid, and the project's read time is earlier than the file's last write
        /// time. Example: if the project is read and Finished.txt is later rewritten with the same
        /// guid, the result is true; if it is rewritten with a different guid, the result is false.
        /// Any exception from the repository or file calls also gives false.
        /// </summary>
        private bool CurrentFileRecalculated()
        {
            if (!File.Exists(finishFilePath))
                return false;

            try
            {
                if (femDesignGuid == Guid.Empty)
                    return false;
                if (unitOfWork.OtherProjectInformationRepository.GetGuid() == femDesignGuid)
                {
                    if (unitOfWork.OtherProjectInformationRepository.GetReadTime() < File.GetLastWriteTime(finishFilePath))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        private FileSystemWatcher Watch()
        {
            // Only Finished.txt in the temp directory is watched, and only the Changed event is
            // subscribed.
            var watcher = new FileSystemWatcher
            {
                Path = fileLocations.TempDirectory,
                NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.DirectoryName |
                               NotifyFilters.LastAccess,
                Filter = "Finished.txt"
            };
            watcher.Changed += FinishFileChanged;
            watcher.EnableRaisingEvents = true;
            // The returned watcher is kept by the caller so it stays alive.
            return watcher;
        }
        
        /// <summary>
        /// Reads just the first line of Finished.txt as a guid. An IOException while opening or
        /// reading skips this event and leaves femDesignGuid as it was, so a later Changed event
        /// must supply it.
        /// </summary>
        private void FinishFileChanged(object source, FileSystemEventArgs e)
        {
            string line;
            try
            {
                using (var reader = new StreamReader(finishFilePath))
                {
                    line = reader.ReadLine();
                }
            }
            catch (IOException)
            {
                return;
            }

            // An empty first line, or one that is not a guid, leaves the previous guid in place.
            if (string.IsNullOrEmpty(line))
                return;
            if (Guid.TryParse(line, out var parsedGuid))
                femDesignGuid = parsedGuid;
        }
        #endregion
    }
}
