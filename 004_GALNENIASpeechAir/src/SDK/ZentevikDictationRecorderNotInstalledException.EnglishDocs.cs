using System;
using System.Runtime.Serialization;

namespace GALNENIA.SpeechAir.SDK
{
    /// <summary> This exception is thrown when the SDK tries to enumerate the Zentevik Dictation Recorder executable path but the Recorder is not installed </summary>
    [Serializable]
    public class ZentevikDictationRecorderNotInstalledException : Exception
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ZentevikDictationRecorderNotInstalledException() : 
                    base("Zentevik Dictation Recorder is not installed")
        {
        }

        /// <summary>
        /// don't remove this method
        /// </summary>
        protected ZentevikDictationRecorderNotInstalledException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
