/*
 * Declares a sealed FileOperationException subtype whose one constructor forwards a message and a
 * localized message to the base.
 */
namespace ValdeZa.SpeechExec.Shared.Exceptions.FileOperation
{
    public sealed class DictationLockedException : FileOperationException
    {
        public DictationLockedException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }
    }
}
