namespace ValdeZa.SpeechExec.Core.Interfaces
{
    /// <summary>
    /// Represents a callback interface to track progress of various activities with graphical user interface
    /// It allows to run an activity in multiple steps and track progress of each step's execution 
    /// </summary>
    public interface IStepProgressCallback : IBeginEndCallback, ICancelableCallback
    {
        /// <summary>
        /// Add a progress step in UI
        /// </summary>
        /// <param name="displayText">
        /// The text to be shown on UI when adding a step.
        /// </param>
        IStepProgress AddNewStep(string displayText);

        /// <summary>
        /// Add a progress step in UI
        /// </summary>
        /// <param name="inProgressText">
        /// The text to be shown on UI when step execution is on going.
        /// </param>
        /// 
        /// <param name="finalText">
        /// The text to be shown on UI when step execution is successfully finished.
        /// </param>
        IStepProgress AddNewStep(string inProgressText, string finalText);

    }
}
