using System;

namespace ValdeZa.SpeechExec.Core.Interfaces
{
    /// <summary>
    /// Each step is disposable, so a step can be closed when its work ends.
    /// </summary>
    public interface IStepProgress : IDisposable
    {
        /// <summary>
        /// Tells whether the step has reached a final state.
        /// </summary>
        bool IsFinished { get; }

        /// <summary>
        /// Set the display text of the step
        /// </summary>
        /// <param name="text"></param>
        void SetDisplayText(string text);

        /// <summary>
        /// Set the state of the step
        /// </summary>
        /// <param name="state"></param>
        void SetState(StepState state);

        /// <summary>
        /// Set the progress value of the step
        /// </summary>
        /// <param name="progress"></param>
        void SetProgress(int progress);

        /// <summary>
        /// Set the error message
        /// </summary>
        /// <param name="error"></param>
        void SetError(string error);
    }
}
