/*
 * Produces a separate SpeechLiveAccount with the same identity, credentials and service flags as
 * the given account.
 */
namespace SpeechService.Common.Settings.Extensions
{
    /// <summary>
    /// Provides set of extension methods for SpeechLiveAccount
    /// </summary>
    public static class SpeechLiveAccountExtensions
    {
        /// <summary>
        /// Eight members are copied, including Login and Password, so the copy can be edited and
        /// validated on its own; a null account throws NullReferenceException.
        /// </summary>
        public static SpeechLiveAccount CreateCopy(this SpeechLiveAccount slAccount)
        {
            var result = new SpeechLiveAccount();
            
            result.ID = slAccount.ID;
            result.Name = slAccount.Name;
            result.Login = slAccount.Login;
            result.Password = slAccount.Password;
            result.IsSpeechRecognitionEnabled = slAccount.IsSpeechRecognitionEnabled;
            result.IsTranscriptionServiceEnabled = slAccount.IsTranscriptionServiceEnabled;
            result.IsTranscriptionServiceMultiSpeakerEnabled = slAccount.IsTranscriptionServiceMultiSpeakerEnabled;
            result.TranscriptionServiceLanguageCode = slAccount.TranscriptionServiceLanguageCode;
            return result;
        }
    }
}
