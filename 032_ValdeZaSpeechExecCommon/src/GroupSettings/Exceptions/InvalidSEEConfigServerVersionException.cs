/*
 * Signals a wrong Enterprise Configuration service version with a fixed message that carries no
 * further detail.
 */
using System;

namespace ValdeZa.SpeechExec.Common.GroupSettings.Exceptions
{
    public class InvalidSEEConfigServerVersionException : ApplicationException
    {
        public InvalidSEEConfigServerVersionException()
            : base("The version of the Enterprise Configuration service is incorrect.")
        {
        }
    }
}
