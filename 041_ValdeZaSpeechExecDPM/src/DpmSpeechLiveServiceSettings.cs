namespace ValdeZa.SpeechExec.DPM
{
    /// <summary>
    /// Which SpeechLive services (transcription, multi-speaker transcription, speech recognition and its languages)
    /// the user's enterprise settings allow; the recorder wizard offers those as delivery options.
    /// </summary>
    public class DpmSpeechLiveServiceSettings
    {
        public bool IsServiceEnabled { get; set; }
        public bool IsTSEnabled { get; set; }
        public bool IsMultiSpeakerTSEnabled { get; set; }
        public bool IsSREnabled { get; set; }
        public string[] AllowedSRLanguageCodes { get; set; }
    }
}
