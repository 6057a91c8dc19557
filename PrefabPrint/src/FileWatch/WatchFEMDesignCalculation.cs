/*
 * Registers two per-user environment variables, one naming a Finished.exe beside the application
 * and one naming Calculation.struxml in the temp directory, then watches that directory for
 * changes to Finished.txt. Each change event reads a guid from the first line of Finished.txt,
 * compares it with the open project's guid and asks the user on the UI thread whether to load the
 * calculation. On confirmation the struxml file is imported and Finished.txt is deleted. A
 * stopwatch restarted at each import, a first-read flag and the last guid read are kept across
 * events to drop repeated events and to cope with unreadable files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using Common.FileManagement;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Domain.File.IO;
using Domain.Language.FEMDesignWatcher;
using Domain.UnitOfWork;
using Common.ViewModels.Dialogs.VerifyBox;

namespace PrefabPrint.FileWatch
{
    public class WatchFEMDesignCalculation
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IImport import;
        private readonly IFileLocations fileLocations;
        private readonly DefaultLanguage defaultLanguage;
        private readonly FEMDesignWatcherLanguage femDesignWatcherLanguage;
        /// <summary>
        /// Never started until the first import; from then on, change events that arrive within 500
        /// ms of an import starting do not prompt again.
        /// </summary>
        private readonly Stopwatch watch = new Stopwatch();
        /// <summary>
        /// Stays true until the first event gets past the time check in OnChanged.
        /// </summary>
        private bool firstRead = true;
        /// <summary>
        /// Holds the last guid text read from Finished.txt, which may be null if a read returned no
        /// line; it is the fallback when a later read fails.
        /// </summary>
        private string lastGuidString;
        /// <summary>
        /// Both prompt variants use this name, so an open prompt can be found and closed before a
        /// new one is shown.
        /// </summary>
        private const string NewCalculationDialogName = "newCalculationDialogName";

        public WatchFEMDesignCalculation(
            IUnitOfWork unitOfWork,
            IImport import,
            IFileLocations fileLocations,
            DefaultLanguage defaultLanguage,
            FEMDesignWatcherLanguage femDesignWatcherLanguage
            )
        {
            this.unitOfWork = unitOfWork;
            this.import = import;
            this.fileLocations = fileLocations;
            this.defaultLanguage = defaultLanguage;
            this.femDesignWatcherLanguage = femDesignWatcherLanguage;
        }

        /// <summary>
        /// Sets the environment variables on every call, then loops until the temp directory
        /// exists, creating it when missing, and returns the enabled watcher. The loop ends only
        /// through that return or an exception from CreateDirectory. The caller keeps the returned
        /// watcher, because events stop once it is disposed.
        /// </summary>
        public FileSystemWatcher SetFEMDesignCalculationWatch()
        {
            var condition = true;
            SetEnvironmentalVariable();
            while (condition)
            {
                condition = Directory.Exists(this.fileLocations.TempDirectory);
                if (condition)
                    return Watch();

                Directory.CreateDirectory(this.fileLocations.TempDirectory);
                condition = true;
            }

            return null;
        }


        private FileSystemWatcher Watch()
        {
            // The filter limits events to the one file name, and only Changed is subscribed below,
            // so creating, deleting or renaming Finished.txt gives no prompt by itself.
            var watcher = new FileSystemWatcher
            {
                Path = fileLocations.TempDirectory,
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.LastAccess,
                Filter = "Finished.txt",
            };
            // FileSystemWatcher raises its events on a thread-pool thread, which is why the prompt
            // further down is marshalled through the dispatcher.
            watcher.Changed += OnChanged;
            watcher.EnableRaisingEvents = true;

            return watcher;
        }

        private void OnChanged(object source, FileSystemEventArgs e)
        {
            var finishFile = fileLocations.TempDirectory + "\\" + "Finished.txt";

            // watch only runs after an import, so before any import no event is ignored here.
            if (!firstRead && watch.IsRunning && watch.ElapsedMilliseconds < 500)
                return;

            firstRead = false;
            string guidFEMDesignCalculation;

            // The read can fail, for instance while the writer still holds the file open; the
            // catch then reuses the last guid read, or the text of Guid.Empty if nothing was read
            // yet.
            try
            {
                using (var sr = new StreamReader(finishFile))
                {
                    guidFEMDesignCalculation = sr.ReadLine();
                }

                lastGuidString = guidFEMDesignCalculation;
            }
            catch
            {
                guidFEMDesignCalculation = string.IsNullOrEmpty(lastGuidString) ? $"{Guid.Empty}" : lastGuidString;
            }

            UserVerifyLoadFEMDesignCalculation(guidFEMDesignCalculation, finishFile);
        }

        /// <summary>
        /// Both branches build the same dialog and differ only in message: FileLoadedMessage when
        /// no project guid is set or it equals the file's guid, NewFileLoadedMessage otherwise. The
        /// match is an ordinal string comparison with Guid.ToString(), which is lower case with
        /// hyphens, so the file's text counts as a match only in exactly that form.
        /// </summary>
        private void UserVerifyLoadFEMDesignCalculation(string guidFEMDesignCalculation, string finishFilePath)
        {
            var load = false;
            var currentGuid = unitOfWork.OtherProjectInformationRepository.GetGuid();

            // Closes a prompt still open from an earlier event, so at most one prompt of this name
            // is shown at a time; when none is found the call returns null and nothing happens.
            IoC.UI.GetDialog(NewCalculationDialogName, 1000)?.Close();
            if (currentGuid == Guid.Empty || guidFEMDesignCalculation == currentGuid.ToString())
            {
                var viewModel = new VerifyBoxDialogViewModel
                {
                    Title = femDesignWatcherLanguage.NewCalculation,
                    CancelText = defaultLanguage.Cancel,
                    VerifyText = femDesignWatcherLanguage.Load,
                    DialogWindowName = NewCalculationDialogName,
                };
                viewModel.MessageStringBuilder.Append(femDesignWatcherLanguage.FileLoadedMessage);

                // Invoke blocks the watcher thread until the user answers, so load is set before
                // it is checked below; if there is no dispatcher, load stays false and nothing is
                // imported.
                Application.Current.Dispatcher?.Invoke(() => { load = IoC.UI.ShowVerifyMessage(viewModel); });
            }
            else
            {
                var viewModel = new VerifyBoxDialogViewModel
                {
                    Title = femDesignWatcherLanguage.NewCalculation,
                    CancelText = defaultLanguage.Cancel,
                    VerifyText = femDesignWatcherLanguage.Load,
                    DialogWindowName = NewCalculationDialogName,
                };
                viewModel.MessageStringBuilder.Append(femDesignWatcherLanguage.NewFileLoadedMessage);
                Application.Current.Dispatcher?.Invoke(() => { load = IoC.UI.ShowVerifyMessage(viewModel); });
            }

            if (load)
                ImportFile(finishFilePath);
        }

        private void ImportFile(string finishFilePath)
        {
            // Reset followed by Start restarts the time window from zero at the moment the import
            // begins.
            watch.Reset();

            watch.Start();
            import.ImportFile(fileLocations.TempDirectory + "\\" + "Calculation.struxml");

            // Retries once a second until the delete succeeds, which holds this event thread for
            // as long as the file stays locked. File.Delete does not throw for a file that is
            // already gone, so a missing file ends the loop at once.
            var fileDeleted = false;
            while (!fileDeleted)
            {
                try
                {
                    File.Delete(finishFilePath);
                    fileDeleted = true;
                }
                catch (Exception)
                {
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Both variables use User scope, so they persist for the user and are seen by processes
        /// started afterwards.
        /// </summary>
        private void SetEnvironmentalVariable()
        {
            SetFEMDesignFinishedFileCommand();
            SetStruXMLEnvironmentalVariableCommand();
        }

        private void SetFEMDesignFinishedFileCommand()
        {
            // BaseDirectory normally ends with a directory separator, which is why none is
            // inserted before the file name.
            var application = $"{AppDomain.CurrentDomain.BaseDirectory}Finished.exe";
            Environment.SetEnvironmentVariable("FD_CALCHOOK_CMD2", application, EnvironmentVariableTarget.User);
        }

        private void SetStruXMLEnvironmentalVariableCommand()
        {
            var filePath = fileLocations.TempDirectory + "\\" + "Calculation.struxml";
            Environment.SetEnvironmentVariable("FD_CALCHOOK_STRUXML", filePath, EnvironmentVariableTarget.User);
        }
    }
}
