using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.BackEnd.BackEndProxy.Exceptions
{
    /// <summary>
    /// A dictation history file that is missing or can't be read back.
    /// </summary>
    public class InvalidDictationHistoryFileException : ExecBaseException
    {
        public InvalidDictationHistoryFileException(string message, string fileName) : base(message + " " + fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }
    }
}
