/*
 * Carries one account's identity, login data and service switches as settable properties with no
 * logic; the language code is free text, and unset members keep null or false.
 */
namespace SpeechService.Common.Settings
{
    /// <summary>A SpeechLive account the Speech Service sends dictations to.</summary>
    public class SpeechLiveAccount
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public bool IsSpeechRecognitionEnabled { get; set; }
        public bool IsTranscriptionServiceEnabled { get; set; }
        public bool IsTranscriptionServiceMultiSpeakerEnabled { get; set; }
        public string TranscriptionServiceLanguageCode { get; set; }
    }
}
