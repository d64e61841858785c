namespace ValdeZa.SpeechExec.UICommon.Enums
{
    /// <summary>
    /// TrainingProfileWizard pages enum
    /// </summary>
    public enum DpmDragonTrainingProfileWizardPages
    {
        /// <summary>
        /// ChooseRecordedSpeechPage
        /// </summary>
        ChooseRecordedSpeech = 0,
        /// <summary>
        /// TrainProfilePage
        /// </summary>
        TrainProfile = 1,
        /// <summary>
        /// Finish page
        /// </summary>
        Finish = 2
    }
}
