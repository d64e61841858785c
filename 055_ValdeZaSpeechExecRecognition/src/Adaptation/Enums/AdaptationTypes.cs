namespace ValdeZa.SpeechExec.Recognition.Adaptation.Enums
{
    /// <summary>
    /// Identifies the operations performed during adaptation.
    /// </summary>
    public enum AdaptationOperation
    {
        /// <summary>Opening the Dragon Profile</summary>
        OpeningDragonProfile,

        /// <summary>Closing the Dragon Profile</summary>
        ClosingDragonProfile,

        /// <summary>Converting Dictation</summary>
        ConvertingDictation,

        /// <summary>Collecting Unknown Words from the Profile</summary>
        CollectingUnknowWords,

        /// <summary>Adding unknown words to the profile</summary>
        AddingUnknownWords,

        /// <summary>Performing Acoustic Adaptation</summary>
        PerformingAcousticAdaptation,

        /// <summary>RTF is converted to text</summary>
        ConvertRtfToTxt,

        /// <summary>Copy dictation DCT/WAV to Temp folder</summary>
        CopyDictationToTemp,

        /// <summary>Saving the dragon profile</summary>
        SavingDragonProfile,                

        /// <summary>Rolling back dictation states to appropriate states</summary>
        RollingBackDictationStates,

        /// <summary>Performing Language Model Adaptation</summary>
        PerformingLanguageModelAdaptation,

        /// <summary>Names the offline adaptation performers use for the same operations.</summary>
        OpenDragonProfile = OpeningDragonProfile,
        ConvertDictation = ConvertingDictation,
        ConvertDictationToText = ConvertRtfToTxt,
        SaveDragonProfile = SavingDragonProfile,
        PerformAdaptation = PerformingAcousticAdaptation,
    }

    /// <summary>
    /// States the state of an adaptation operation.
    /// </summary>
    public enum AdaptationOperationState
    {
        /// <summary>Operation Started with "In-Progress" event generated</summary>
        InProgress,

        /// <summary>Operation Successfully Completed with "Completed" event generated</summary>
        Completed,

        /// <summary>Operation Failed with "Failed" event generated</summary>
        Failed,

        /// <summary>Operation Cancelled with "Cancelled" event generated</summary>        
        Canceled,

        /// <summary>Names the offline adaptation code uses for the same states.</summary>
        Progress = InProgress,
        Error = Failed,
    }


    /// <summary>
    /// This enum identifies the possible reasons why an adaptation dialogs closes.
    /// It is like a return value for the adaptation dialogs.
    /// </summary>
    public enum AdaptationFinishReason
    {
        /// <summary> The adaptation dialog finishes with success. </summary>
        Success = 0,

        /// <summary> The user hits the Cancel button. </summary>
        Canceled = 1,

        /// <summary> An unexpected error happened. </summary>
        Failed = 2,

        /// <summary> Dragon has crashed. </summary>
        DragonCrashed = 3,
    }
}
