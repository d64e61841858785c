namespace Enterprise.ServiceCommon.Data
{
    /// <summary>
    /// A user's SpeechExec Enterprise Speech Service settings: whether the service is used, its
    /// address, and which of transcription (TS), multi-speaker transcription and speech recognition
    /// (SR, with its allowed language codes) are enabled.
    /// </summary>
    public class SpeechServiceSettings
    {
        public bool IsSpeechServiceEnabled { get; set; }
        public string SpeechServiceUrl { get; set; }
        public bool IsTSEnabled { get; set; }
        public bool IsMultiSpeakerTSEnabled { get; set; }
        public bool IsSREnabled { get; set; }
        public string[] AllowedSRLanguageCodes { get; set; }
    }
}
