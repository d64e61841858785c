/*
 * Wraps an audio-library error code with an English message ending in the code's enum name and a
 * separate localized message.
 */
namespace ValdeZa.SpeechExec.AudioManager.Exceptions
{
    public sealed class AudioCOMException : AudioException
    {
        internal AudioCOMException(string message, string localizedMessage,
            int hresult, System.Exception innerException)
          : base(message + HResultToString(hresult), localizedMessage, innerException)
        {
            m_hResult = hresult;
        }

        /// <summary>
        /// A code with no named SmXAudioError member prints as its decimal number.
        /// </summary>
        private static string HResultToString(int hresult)
        {
            var error = (ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError)hresult;
            return $" ({error.ToString()})";
        }

        public int HResult
        {
            get { return m_hResult; }
        }

        private int m_hResult;
    }
}
