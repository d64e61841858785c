namespace ValdeZa.SpeechExec.Recognition.Training
{
    /// <summary>
    /// Enumeration of the steps involved in training.
    /// </summary>
    public enum TrainingStepID
    {
        /// <summary>
        /// Download files via Dragon Professional Manager tool.
        /// </summary>
        DpmDownload = 1,

        /// <summary>
        /// Converting dictation.
        /// </summary>
        Convert = 2,

        /// <summary>
        /// Prepare profile from which recognition will proceed.
        /// </summary>
        PrepareProfile = 3,

        /// <summary>
        /// Performing vocabulary extension step.
        /// </summary>
        VocabularyExtension = 4,

        /// <summary>
        /// Performing acoustic adaptation step.
        /// </summary>
        AcousticAdaptation = 5,

        /// <summary>
        /// Finishing steps if any (i.e. setting/restoring profile prop).
        /// </summary>
        Finish = 6
    }

    /// <summary>
    /// State of a training step.
    /// </summary>
    public enum TrainingStepStatus
    {
        /// <summary>
        /// Step not started.
        /// </summary>
        NotStarted = 0,

        /// <summary>
        /// Step in progress.
        /// </summary>
        InProgress = 1,

        /// <summary>
        /// Step succeeded.
        /// </summary>
        Succeeded = 2,

        /// <summary>
        /// Step failed.
        /// </summary>
        Failed = 3
    }
}
