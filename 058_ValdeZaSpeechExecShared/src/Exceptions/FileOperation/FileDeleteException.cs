/*
 * Exception type for failed deletes that adds nothing of its own. Both constructors pass the
 * message, the localized message and, optionally, the inner exception straight to
 * FileOperationException.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions.FileOperation
{
    /// <summary>A dictation could not be deleted.</summary>
    public class FileDeleteException : FileOperationException
    {
        public FileDeleteException(string message, string localizedMessage) : base(message, localizedMessage)
        {
        }

        public FileDeleteException(string message, string localizedMessage, System.Exception inner) : base(message, localizedMessage, inner)
        {
        }
    }
}
