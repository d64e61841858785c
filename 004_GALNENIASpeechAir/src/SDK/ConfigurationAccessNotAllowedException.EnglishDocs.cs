using System;
using System.Runtime.Serialization;

namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// This exception is thrown when setting value or loading config are attempted in ReadOnlyIfPendingChanges mode
    /// while any pending change is found in SpeechAir FW
    /// </summary>
    [Serializable]
    public class ConfigurationAccessNotAllowedException : Exception
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ConfigurationAccessNotAllowedException() :
                        base("Configuration access is not allowed because pending configuration change is found")
        {
        }

        /// <summary>
        /// don't remove this method
        /// </summary>
        protected ConfigurationAccessNotAllowedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
