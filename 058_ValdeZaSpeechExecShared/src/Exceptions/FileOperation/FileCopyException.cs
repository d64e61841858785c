namespace ValdeZa.SpeechExec.Shared.Exceptions.FileOperation
{
    /// <summary>A dictation could not be copied or moved (its source or target folder is missing or inaccessible).</summary>
    public class FileCopyException : FileOperationException
    {
        public FileCopyException(string message, string localizedMessage) : base(message, localizedMessage)
        {
        }
    }
}
