namespace ValdeZa.SpeechExec.Recognition.Offline.Backup
{
    /// <summary>When the result files of a recognition are offered for backup.</summary>
    public enum RecognitionPostProcessingStage
    {
        /// <summary>Dragon has written the audio, the word index and the raw result document.</summary>
        AfterRecognition,

        /// <summary>The result document has been put into its template and bookmarked: it is final.</summary>
        AfterRTFProcessing,
    }

    /// <summary>What the backup does with a result file.</summary>
    public enum ResultFileOperationType
    {
        /// <summary>The file is not backed up (now).</summary>
        None,

        /// <summary>The file is copied: it is still used afterwards.</summary>
        Copy,

        /// <summary>The file is moved: nothing uses it afterwards.</summary>
        Move,
    }
}
