/*
 * Sealed SrException with three constructors: messages only, messages plus an inner exception, or
 * messages plus a path.
 */
using System;

namespace ValdeZa.SpeechExec.SR.Exceptions
{
public sealed class SrIOException : SrException
{
    public SrIOException(string message, string localizedMessages)
        : base(message, localizedMessages)
    {
    }

    public SrIOException(string message, string localizedMessages, Exception innerException)
        : base(message, localizedMessages, innerException)
    {
    }

    public SrIOException(string message, string localizedMessages, string path)
        : base(message, localizedMessages)
    {
        m_path = path;
    }

    public string Path
    {
        get
        {
            return m_path;
        }
    }

    /// <summary>
    /// Empty by default, so Path is an empty string unless the path constructor ran; the
    /// inner-exception constructor never sets it.
    /// </summary>
    private string m_path = string.Empty;

}
}
