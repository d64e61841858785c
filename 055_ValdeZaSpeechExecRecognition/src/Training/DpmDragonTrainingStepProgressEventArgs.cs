/*
 * Describes the state of one training step for event subscribers. The three constructors cover the
 * three kinds of report: a plain status change with progress 0, an in-progress report with a
 * percentage and a cancel flag (status InProgress), and a failure with a message and a restore
 * flag (status Failed). Only IsCanceled can be set from outside, so a handler can use the same
 * args object to ask for cancellation.
 */
using System;


namespace ValdeZa.SpeechExec.Recognition.Training
{
    public class DpmDragonTrainingStepProgressEventArgs
    {
        #region Ctors

        public DpmDragonTrainingStepProgressEventArgs(TrainingStepID stepId, TrainingStepStatus status)
        {
            Trace.LogEnter(nameof(DpmDragonTrainingStepProgressEventArgs), nameof(DpmDragonTrainingStepProgressEventArgs));

            StepId = stepId;
            Status = status;
            ProgressPercentage = 0;
        }

        /// <summary>
        /// Sets no error message, so ErrorMessage stays null on progress reports.
        /// </summary>
        public DpmDragonTrainingStepProgressEventArgs(TrainingStepID stepId, int progressPercentage, bool isCanceled)
        {
            Trace.LogEnter(nameof(DpmDragonTrainingStepProgressEventArgs), nameof(DpmDragonTrainingStepProgressEventArgs), "{0}, {1}", progressPercentage, isCanceled);

            StepId = stepId;
            Status = TrainingStepStatus.InProgress;
            ProgressPercentage = progressPercentage;
            IsCanceled = isCanceled;
        }

        public DpmDragonTrainingStepProgressEventArgs(TrainingStepID stepId, String errorMessage, bool isRestoreProfileNeeded)
        {
            Trace.LogEnter(nameof(DpmDragonTrainingStepProgressEventArgs), nameof(DpmDragonTrainingStepProgressEventArgs), "{0}, {1}", errorMessage, isRestoreProfileNeeded);

            StepId = stepId;
            Status = TrainingStepStatus.Failed;
            ErrorMessage = errorMessage;
            IsRestoreProfileNeeded = isRestoreProfileNeeded;
        }

        #endregion

        #region Public properties

        public TrainingStepID StepId { get; private set; }
        public TrainingStepStatus Status { get; private set; }
        public int ProgressPercentage { get; private set; }
        public String ErrorMessage { get; private set; }
        /// <summary>
        /// This is the one writable property: a handler sets it to true, and the code that raised
        /// the event reads it back after the handlers return.
        /// </summary>
        public bool IsCanceled { get; set; }
        public bool IsRestoreProfileNeeded { get; private set; }

        #endregion

    }

    public delegate void DpmDragonTrainingStepProgressEventHandler(DpmDragonTrainingStepProgressEventArgs args);
}
