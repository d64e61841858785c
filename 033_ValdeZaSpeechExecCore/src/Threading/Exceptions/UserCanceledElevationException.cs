/*
 * Exception type that wraps the error behind it together with a message. The protected constructor
 * lets it be rebuilt when it is deserialized as a Serializable exception.
 */
using System;

namespace ValdeZa.SpeechExec.Core.Threading.Exceptions
{
    /// <summary>
    /// The user refused the elevation prompt of ProcessHelper.StartElevated.
    /// </summary>
    [Serializable]
    public class UserCanceledElevationException : Exception
    {
        public UserCanceledElevationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected UserCanceledElevationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
