/*
 * Reports a failed connection to the Enterprise Configuration service, putting the URL and the
 * reason on separate lines of the message.
 */
using System;

namespace ValdeZa.SpeechExec.Common.GroupSettings.Exceptions
{
    public class SEEConfigServerConnectionException : ApplicationException
    {
        public string Reason { get; private set; }

        public SEEConfigServerConnectionException(string configServerUrl, string reason)
            : base($"Could not connect to the Enterprise Configuration service:\n({configServerUrl})\nReason:\n{reason}")
        {
            // Keeps the bare reason apart from the formatted message.
            Reason = reason;
        }
    }
}
