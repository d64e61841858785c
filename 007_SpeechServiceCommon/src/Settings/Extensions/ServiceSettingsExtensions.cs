/*
 * Copies the service settings values onto a new ServiceSettings, so callers can edit a working
 * copy.
 */
namespace SpeechService.Common.Settings.Extensions
{
    public static class ServiceSettingsExtensions
    {
        public static ServiceSettings CreateCopy(this ServiceSettings serviceSettings)
        {
            ServiceSettings result = new ServiceSettings();
            result.SEERootPath = serviceSettings.SEERootPath;
            result.IsSpeechRecognitionServiceEnabled = serviceSettings.IsSpeechRecognitionServiceEnabled;
            result.IsTranscriptionServiceEnabled = serviceSettings.IsTranscriptionServiceEnabled;
            result.IsTranscriptionServiceMultiSpeakerEnabled = serviceSettings.IsTranscriptionServiceMultiSpeakerEnabled;
            // The allowed-languages value is assigned as is; if it is a reference type such as a
            // collection, both objects share the same instance.
            result.NdevAllowedLanguages = serviceSettings.NdevAllowedLanguages;
            result.DictationRecallGracePeriodMinutes = serviceSettings.DictationRecallGracePeriodMinutes;

            return result;
        }
    }
}
