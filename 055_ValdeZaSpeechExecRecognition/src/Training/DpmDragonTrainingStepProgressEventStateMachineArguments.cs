using System;
using ValdeZa.SpeechExec.Recognition.Training;

namespace ValdeZa.SpeechExec.Recognition.Training
{
    /// <summary>
    /// This class provides training-step specific arguments for Visual Composer Core.
    /// </summary>    
    public class DpmDragonTrainingStepProgressEventArgs : EventArgs
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="step">Training step this event belongs to.</param>
        /// <param name="status">Current status of training step.</param>
        public DpmDragonTrainingStepProgressEventArgs(TrainingStepID step, TrainingStepStatus status)
            : base()
        {
            // Both values are fixed at construction because the setters are private.
            this.Step = step;
            this.Status = status;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the training step this event belongs to.
        /// </summary>
        public TrainingStepID Step
        {
            get; 
            private set;
        }

        /// <summary>
        /// Gets the current status of training step.
        /// </summary>
        public TrainingStepStatus Status
        {
            get; 
            private set;
        }

        #endregion
    }

    /// <summary>
    /// Delegate for Dragon DPM training step progress event handler.
    /// </summary>    
    public delegate void DpmDragonTrainingStepProgressEventHandler(DpmDragonTrainingStepProgressEventArgs args);
}
