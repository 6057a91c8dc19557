/*
 * Tracks how much time the work of a progress dialog has left and writes it to the dialog's
 * TimeLeft. Callers describe a stage through the chained builder calls, then call StartIteration
 * once per iteration and FinishTimeEstimation when the stage ends. Each identifier keeps its own
 * stages, so several pieces of work can be timed side by side.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Common.ViewModels.Dialogs.ProgressBox.Builders;

namespace Common.ViewModels.Dialogs.ProgressBox
{
    /// <summary>
    /// Estimates the time left of a progress dialog. Each identifier holds a queue of stages, added
    /// by AddNewTimeEstimates and done in that order; a stage counts its iterations, and the time
    /// left is the mean time of an iteration so far times the iterations left.
    /// </summary>
    internal sealed class ProgressEstimation : IProgressEstimation, IProgressObjectSizeBuilder, IProgressIterationsBuilder, IProgressReadingMessage
    {
        private readonly DialogProgressBoxViewModel viewModel;
        private readonly Dictionary<string, List<Stage>> stages = new Dictionary<string, List<Stage>>();
        /// <summary>
        /// The stage that the builder methods fill in; AddNewTimeEstimates must run before any of
        /// them, since they all write to this stage.
        /// </summary>
        private Stage newStage;

        internal ProgressEstimation(DialogProgressBoxViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public IProgressObjectSizeBuilder AddNewTimeEstimates(string identifier)
        {
            // A repeated identifier puts the new stage behind its unfinished ones, so it is timed
            // only after those are finished.
            newStage = new Stage();
            if (!stages.ContainsKey(identifier))
                stages.Add(identifier, new List<Stage>());
            stages[identifier].Add(newStage);
            return this;
        }

        public IProgressIterationsBuilder SetObjectSize(long objectSize)
        {
            newStage.ObjectSize = objectSize;
            return this;
        }

        public IProgressIterationsBuilder SetObjectSize(object objectToFindSizeOf)
        {
            // Only a boxed long gives a size; a boxed int such as 5, or any other object, gives 0.
            newStage.ObjectSize = objectToFindSizeOf is long size ? size : 0;
            return this;
        }

        public IProgressReadingMessage SetIterations(int iterations)
        {
            newStage.Iterations = iterations;
            return this;
        }

        public IProgressEstimation ReadingMessage(string messageOnIterationStart)
        {
            newStage.Message = messageOnIterationStart;
            return this;
        }

        /// <summary>
        /// Leaves Message null, so StartIteration appends no line for this stage.
        /// </summary>
        public IProgressEstimation AddNoDefaultMessage()
        {
            return this;
        }

        public void StartIteration(string identifier)
        {
            var stage = Current(identifier);
            if (stage == null)
                return;

            // The first call for a stage only starts the clock and leaves Done at 0; each later
            // call counts one more finished iteration, so 5 calls give Done 4.
            if (stage.Done == 0 && !stage.Watch.IsRunning)
            {
                if (!string.IsNullOrEmpty(stage.Message))
                    viewModel.MessageStringBuilder.AppendLine(stage.Message);
                stage.Watch.Start();
            }
            else
            {
                stage.Done++;
            }

            viewModel.TimeLeft = GetTimeFormatString(identifier);
        }

        public void FinishTimeEstimation(string identifier)
        {
            var stage = Current(identifier);
            if (stage == null)
                return;

            stage.Watch.Stop();
            stage.Finished = true;
            viewModel.TimeLeft = GetTimeFormatString(identifier);
        }

        public void FinishAllEstimations()
        {
            foreach (var stage in stages.Values.SelectMany(x => x))
            {
                stage.Watch.Stop();
                stage.Finished = true;
            }

            viewModel.TimeLeft = string.Empty;
        }

        public string GetTimeFormatString(string identifier)
        {
            return GetTimeEstimate(identifier).ToString(@"hh\:mm\:ss");
        }

        public TimeSpan GetTimeEstimate(string identifier)
        {
            var stage = Current(identifier);
            // With no iteration finished there is no mean time to use, so the estimate is zero.
            if (stage == null || stage.Done == 0)
                return TimeSpan.Zero;

            var perIteration = stage.Watch.Elapsed.TotalSeconds / stage.Done;
            // Example: with Iterations 10, Done 4 and 8 seconds elapsed, each iteration takes 2
            // seconds and 6 are left, giving 12 seconds, shown as 00:00:12. Max keeps the estimate
            // at zero once Done exceeds Iterations.
            return TimeSpan.FromSeconds(perIteration * System.Math.Max(0, stage.Iterations - stage.Done));
        }

        private Stage Current(string identifier)
        {
            // Returns the first unfinished stage in the order added, or null when the identifier
            // is unknown or every stage is finished; null makes the public methods do nothing.
            return stages.TryGetValue(identifier, out var list) ? list.FirstOrDefault(x => !x.Finished) : null;
        }

        private sealed class Stage
        {
            internal long ObjectSize;
            internal int Iterations;
            internal string Message;
            internal int Done;
            internal bool Finished;
            internal readonly Stopwatch Watch = new Stopwatch();
        }
    }
}
