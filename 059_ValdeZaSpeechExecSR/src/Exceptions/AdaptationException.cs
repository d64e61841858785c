/*
 * Sealed SrException that requires an inner exception alongside the plain and localized messages.
 */
using System;

namespace ValdeZa.SpeechExec.SR.Exceptions
{
public sealed class AdaptationException : SrException
{
    public AdaptationException(string message, string localizedMessage, Exception innerException)
        : base(message, localizedMessage, innerException)
    {
    }
}
}
