namespace SpeechService.Common.Settings
{
    /// <summary>The Speech Service's own settings: its SEERoot and which services it offers.</summary>
    public class ServiceSettings
    {
        public string SEERootPath { get; set; }
        public bool IsSpeechRecognitionServiceEnabled { get; set; }
        public bool IsTranscriptionServiceEnabled { get; set; }
        public bool IsTranscriptionServiceMultiSpeakerEnabled { get; set; }
        public string NdevAllowedLanguages { get; set; }
        public int DictationRecallGracePeriodMinutes { get; set; }
    }
}
