/*
 * Drives a progress dialog for a model import; every method writes to one shared progress view
 * model. The constructor opens the dialog on its own thread. The caller then brackets each import
 * stage with a start method and its Finish counterpart, and the two share a string key for one
 * time estimate: "StruXML", "pfpLoad", "AssignPointLoads", "AssignLineLoads" or "FEMResult".
 * ReadStruXML must run before ReadFEMDesignResults, because only ReadStruXML registers the
 * "FEMResult" estimate. FinishedReadingMessage ends the log with the total time measured from
 * construction.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Common.ExtensionMethods;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Services;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.Language.ImportStruXML;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Loads;

namespace PrefabPrint.Dialogs.ElementImport
{
    public class DialogImportStruXML
    {
        private readonly DialogProgressBoxViewModel dialogProgressBoxViewModel;
        private readonly IUnitOfWork unitOfWork;
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ImportStruXMLLanguage importStruXMLLanguage = new ImportStruXMLLanguage();
        /// <summary>
        /// Started by the field initializer, so the total that FinishedReadingMessage reports
        /// covers everything from construction on, dialog startup included.
        /// </summary>
        private readonly Stopwatch watch = Stopwatch.StartNew();

        public DialogImportStruXML(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
            // DialogImportPREFABResults later passes this same "ImportFile" name to
            // IoC.UI.GetProgressDialogViewModel.
            this.dialogProgressBoxViewModel = new DialogProgressBoxViewModel
            {
                Title = importStruXMLLanguage.ReadingModelTitle,
                CancelText = defaultLanguage.Cancel,
                DialogWindowName = "ImportFile",
            };

            
            // The dialog is shown from a separate thread, so the constructor does not wait for
            // ShowProgressDialogThreadSafe to return.
            Thread thread = new Thread(this.Dialog);
            thread.Start();
        }
        
        private void Dialog()
        {
            IoC.Get<IUIManager>().ShowProgressDialogThreadSafe(this.dialogProgressBoxViewModel);
        }

        public void SetThisThreadToBeKilledIfDialogIsCanceled(Thread thread)
        {
            this.dialogProgressBoxViewModel.AddThreadToKillOnFinish(thread);
        }

        public void ReadStruXML(long struXMLSize, long femDesignSize)
        {
            // If the dialog is cancelled, the view model calls ResetUnitOfWork, which resets the
            // unit of work.
            this.dialogProgressBoxViewModel.AddMethodToCallOnCancel(this.ResetUnitOfWork);

            // Registers "FEMResult" and "ConvertFEMResults", both sized by the FEM-Design file,
            // without starting them; ReadFEMDesignResults starts "FEMResult" later. Only "StruXML"
            // is started here, and it stays open until FinishReadStruXML.
            this.dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("FEMResult").SetObjectSize(femDesignSize).SetIterations(1).ReadingMessage(defaultLanguage.Reading.UppercaseFirst() + " "+ importStruXMLLanguage.FEMDesignResults);
            this.dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("ConvertFEMResults").SetObjectSize(femDesignSize).SetIterations(1).AddNoDefaultMessage();
            this.dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("StruXML").SetObjectSize(struXMLSize).SetIterations(1).ReadingMessage(importStruXMLLanguage.ReadStruXML).StartIteration("StruXML");
        }
        public void FinishReadStruXML()
        {
            this.dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("StruXML");
        }

        /// <summary>
        /// This cancel callback is registered by both ReadStruXML and ReadPREFABPrint; it resets
        /// the unit of work and always returns true.
        /// </summary>
        private bool ResetUnitOfWork()
        {
            this.unitOfWork.Reset();
            return true;
        }

        public void ReadPREFABPrint(long size)
        {
            this.dialogProgressBoxViewModel.AddMethodToCallOnCancel(this.ResetUnitOfWork);

            // Registers the "pfpLoad" estimate and starts it at once; FinishPREFABPrint closes it
            // with the same key.
            this.dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("pfpLoad").SetObjectSize(size).SetIterations(1).ReadingMessage(importStruXMLLanguage.ReadPREFABPrintFile).StartIteration("pfpLoad");
        }
        public void FinishPREFABPrint()
        {
            this.dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("pfpLoad");
        }

        public void AssignPointLoads(long size)
        {
            // The iteration count is read from the repositories at call time. With 12 unassigned
            // point loads and 3 unassigned cover point loads, the estimate gets 15 iterations, so
            // this must be called before any load is assigned.
            this.dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("AssignPointLoads").SetObjectSize(size).SetIterations(this.unitOfWork.PointLoadRepository.GetAllLoadsNotAssignedToElement().Count() + this.unitOfWork.CoverPointLoadRepository.GetAllLoadsNotAssignedToElement().Count()).ReadingMessage(this.importStruXMLLanguage.AssignPointLoads).StartIteration("AssignPointLoads");
        }

        public void FinishAssigningPointLoadsStruXML()
        {
            this.dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("AssignPointLoads");
        }


        public void AssignLineLoads(long size)
        {
            // Follows the same scheme as AssignPointLoads: it counts unassigned line loads plus
            // unassigned cover line loads at the moment of the call.
            this.dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("AssignLineLoads").SetObjectSize(size).SetIterations(this.unitOfWork.LineLoadRepository.GetAllLoadsNotAssignedToElement().Count() + this.unitOfWork.CoverLineLoadRepository.GetAllLoadsNotAssignedToElement().Count()).ReadingMessage(importStruXMLLanguage.AssignLineLoads).StartIteration("AssignLineLoads");
        }

        public void FinishAssignLineLoads()
        {
            this.dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("AssignLineLoads");
        }

        public void ReadFEMDesignResults()
        {
            // Starts the "FEMResult" estimate, which exists only after ReadStruXML has registered
            // it.
            this.dialogProgressBoxViewModel.TimeEstimation.StartIteration("FEMResult");
        }

        public void FinishFEMDesignResults()
        {
            this.dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("FEMResult");
        }

        public void FinishedReadingMessage()
        {
            this.watch.Stop();
            // The hh specifier shows only the hours component of the TimeSpan: 3725 seconds prints
            // as 01:02:05, and any whole days are dropped from the text.
            string time = this.watch.Elapsed.ToString("hh':'mm':'ss");

            this.dialogProgressBoxViewModel.MessageStringBuilder.AppendLine().AppendLine($"{this.importStruXMLLanguage.TotalImportingTime}: {time}");
        }
    }
}
