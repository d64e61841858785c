namespace ValdeZa.SpeechExec.Recognition
{
    public enum RecognitionType
    {
        Online,
        External,
        Offline,
        /// <summary>Local and server recognition together.</summary>
        Hybrid,
        /// <summary>The type set while Dragon restarts, before a session chooses one.</summary>
        IldIdx
    }

    public enum RecognizerType
    {
        Dragon
    }
}
namespace ValdeZa.SpeechExec.Recognition.Enums
{
    public enum SpeechLiveQueueMode
    {
        /// <summary>
        /// Queue mode choosing whether all dictations are sent or only those that match.
        /// </summary>
        SendAllDictations,
        SendOnlyMatchingDictations,
    }

    public enum RecognizedDocumentFormat
    {
        /// <summary>
        /// Explicit values keep numbering fixed if members are reordered.
        /// </summary>
        Rtf = 0,
        Txt = 1
    }


    public enum DictationStateAfterRecognition
    {
        CorrectionPending,
        TranscriptionPending,
        TranscriptionFinished
    }

    /// <summary>
    /// None is also the state sent when the add-word or train-word dialog is closed.
    /// </summary>
    public enum RecognitionState
    {
        None,
        Recording,
        Stop,
        AddWordDialog,
        TrainWordDialog,
        Playback,
        FastForward,
        FastRewind,
        MobileTraining,
        AudioSetup,
        WaitingForRecognition,
        RecordStandby,
        CreateDragonProfile,
        OpenDragonProfile,
        Transcribe,
        VocabularyEditorDialog,
        AddNewDragonCommandDialog,
        DragonCommandBrowserDialog,
        AutoFormatOptionsDialog,
        DragonOptionsDialog,
        // The online recorder's toolbar states: its editor busy, and a dictation waiting for its priority
        EditiorWorking,
        WaitingForPriority
    }
}
