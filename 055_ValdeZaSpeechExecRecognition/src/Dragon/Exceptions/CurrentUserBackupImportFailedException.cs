/*
 * Signals that importing the current user's backup failed, passing an English message and a
 * localized message to its base.
 */
namespace ValdeZa.SpeechExec.Recognition.Dragon.Exceptions
{
    using ValdeZa.SpeechExec.Core.Exceptions;
    using ValdeZa.SpeechExec.Recognition.Resources;

    public sealed class CurrentUserBackupImportFailedException : SpeechExecLocalizedException
    {
        public CurrentUserBackupImportFailedException(string message, string localizedMessage) : base(message, localizedMessage) { }
    }
}
