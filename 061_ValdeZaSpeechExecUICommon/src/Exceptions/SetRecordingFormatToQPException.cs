using System;

namespace ValdeZa.SpeechExec.UICommon.Exceptions
{
    /// <summary>
    /// Exception thrown when a worktype cannot be set to QP recording format when manually switched.
    /// </summary>
    public class SetRecordingFormatToQPException : Exception
    {
        /// <summary>
        /// Constructs a new exception from base exception
        /// </summary>
        public SetRecordingFormatToQPException() : base()
        {
        }
    }
}
