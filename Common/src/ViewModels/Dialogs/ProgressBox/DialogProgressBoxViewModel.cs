using System.Windows.Input;
using Common.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Threading;
using Common.ViewModels.Dialogs.ProgressBox.Builders;

namespace Common.ViewModels.Dialogs.ProgressBox
{
    /// <summary>
    /// A message with a progress bar and a cancel button, for long work done on another thread.
    /// Cancelling calls the registered methods and aborts the registered threads.
    /// </summary>
    public class DialogProgressBoxViewModel : BaseDialogViewModel
    {
        private readonly List<Func<bool>> methodsToCallOnCancel = new List<Func<bool>>();
        private readonly List<Thread> threadsToKillOnFinish = new List<Thread>();

        public DialogProgressBoxViewModel()
        {
            TimeEstimation = new ProgressEstimation(this);
        }

        /// <summary>
        /// 0 to 100; at 100 the work is done.
        /// </summary>
        private double progressValue;

        public double ProgressValue
        {
            get => progressValue;
            set => Set(ref progressValue, value);
        }

        /// <summary>
        /// Text shown before the estimated remaining time.
        /// </summary>
        public string MessageTime { get; set; }

        /// <summary>
        /// The estimated remaining time, as shown.
        /// </summary>
        private string timeLeft;

        public string TimeLeft
        {
            get => timeLeft;
            set => Set(ref timeLeft, value);
        }

        public IProgressEstimation TimeEstimation { get; }

        public ICommand CancelCommand => new RelayCommand(Cancel);

        public void AddMethodToCallOnCancel(Func<bool> method)
        {
            methodsToCallOnCancel.Add(method);
        }

        public void AddThreadToKillOnFinish(Thread thread)
        {
            threadsToKillOnFinish.Add(thread);
        }

        /// <summary>
        /// Run when the user presses cancel before the work is done.
        /// </summary>
        public void Cancel()
        {
            if (100 <= ProgressValue)
            {
                Close();
                return;
            }

            foreach (var thread in threadsToKillOnFinish)
            {
                if (thread.IsAlive)
                    thread.Abort();
            }

            foreach (var method in methodsToCallOnCancel)
                method();

            Close();
        }
    }
}
