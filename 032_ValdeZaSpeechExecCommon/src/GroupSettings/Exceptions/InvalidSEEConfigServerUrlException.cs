/*
 * Signals a badly formed Enterprise Configuration service URL and puts the rejected value at the
 * end of the fixed message.
 */
using System;

namespace ValdeZa.SpeechExec.Common.GroupSettings.Exceptions
{
    public class InvalidSEEConfigServerUrlException : ApplicationException
    {
        public InvalidSEEConfigServerUrlException(string configServerUrl)
            : base($"The URL for the Enterprise Configuration service is not specified correctly: {configServerUrl}")
        {
        }
    }
}
