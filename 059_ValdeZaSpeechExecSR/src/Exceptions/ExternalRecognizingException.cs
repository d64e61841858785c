/*
 * Unsealed SrException that requires an inner exception besides the plain and localized messages.
 */
using System;

namespace ValdeZa.SpeechExec.SR.Exceptions
{
public class ExternalRecognizingException : SrException
{
    public ExternalRecognizingException(string message, string localizedMessage, Exception innerException)
        : base(message, localizedMessage, innerException)
    {
    }
}
}
