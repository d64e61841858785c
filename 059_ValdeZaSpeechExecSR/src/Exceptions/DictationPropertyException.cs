/*
 * Sealed SrException that can also carry a file path, which callers read through FilePath.
 */
namespace ValdeZa.SpeechExec.SR.Exceptions
{
public sealed class DictationPropertyException : SrException
{
    public DictationPropertyException(string message, string localizedMessages)
        : base(message, localizedMessages)
    {
    }

    public DictationPropertyException(string message, string localizedMessages, string filePath)
        : base(message, localizedMessages)
    {
        m_filePath = filePath;
    }

    public string FilePath
    {
        get
        {
            return m_filePath;
        }
    }

    /// <summary>
    /// Starts empty, so FilePath returns an empty string when the two-argument constructor is used.
    /// </summary>
    private string m_filePath = string.Empty;

}
}
