namespace ValdeZa.SpeechExec.Core.Interfaces
{
    /// <summary>
    /// State of a progress step
    /// </summary>
    public enum StepState
    {
        /// <summary>
        /// Success and Failed are final states; InProgress is the starting state, value 0.
        /// </summary>
        InProgress = 0,
        Success = 1,
        Failed = 2
    }
}
