/*
 * Sealed SrException that can also carry a parameter name, which callers read through ParamName.
 */
namespace ValdeZa.SpeechExec.SR.Exceptions
{
public sealed class SrArgumentException : SrException
{
    public SrArgumentException(string message, string localizedMessages)
        : base(message, localizedMessages)
    {
    }

    public SrArgumentException(string message, string localizedMessages, string paramName)
        : base(message, localizedMessages)
    {
        m_paramName = paramName;
    }

    public string ParamName
    {
        get
        {
            return m_paramName;
        }
    }

    /// <summary>
    /// Defaults to empty, so ParamName is an empty string rather than null when the two-argument
    /// constructor is used.
    /// </summary>
    private string m_paramName = string.Empty;

}
}
