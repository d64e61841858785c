using System;
using System.Runtime.Serialization;

namespace GALNENIA.SpeechAir.SDK
{
    /// <summary> This exception is thrown when the SDK user tries to initialize a second SpeechAirControl instance in MasterLockEnabled mode </summary>
    [Serializable]
    public class MasterLockEnabledModeNotAllowedException : Exception
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MasterLockEnabledModeNotAllowedException() :
                    base("Only single instance of MasterLockEnabled mode is allowed")
        {
        }

        /// <summary>
        /// don't remove this method
        /// </summary>
        protected MasterLockEnabledModeNotAllowedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
