namespace ValdeZa.SpeechExec.UICommon.Enums
{
    /// <summary>
    /// Dragon training setup wizard pages enum
    /// </summary>
    public enum DpmDragonTrainingSetupWizardPages
    {
        /// <summary>
        /// Setup recording format page
        /// </summary>
        SetupRecordingFormatToQP = 0,

        /// <summary>
        /// Dpm Prerequisites page
        /// </summary>
        DpmPrerequisites = 1,

        /// <summary>
        /// ViewDocument page
        /// </summary>
        ViewDocument = 2
    }
}
