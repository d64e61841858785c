/*
 * Base of the SR exceptions: an ApplicationException that pairs the plain Message with a second,
 * localized text read through LocalizedMessage.
 */
namespace ValdeZa.SpeechExec.SR.Exceptions
{
public class SrException : System.ApplicationException
{
    public SrException(string message, string localizedMessage)
        : base(message)
    {
        m_localizedMessage = localizedMessage;
    }

    public SrException(string message, string localizedMessage, System.Exception ex)
        : base(message, ex)
    {
        m_localizedMessage = localizedMessage;
    }

    public string LocalizedMessage
    {
        get
        {
            return m_localizedMessage;
        }
    }

    /// <summary>
    /// Stored as given, with no default, so it can be null.
    /// </summary>
    private string m_localizedMessage;
}
}
