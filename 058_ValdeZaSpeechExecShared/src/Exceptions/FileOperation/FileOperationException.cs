/*
 * Pairs a plain message, passed to the base exception, with a separate localized message that is
 * read back through LocalizedMessage. Only the two-argument constructor calls Trace.LogEnter.
 * Neither constructor calls SetErrorCode, unlike the sibling exceptions.
 */
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Shared.Exceptions.FileOperation
{
    public class FileOperationException : ExecBaseException
    {
        public FileOperationException(string message, string localizedMessage) : base(message)
        {
            Trace.LogEnter("FileOperationException", "FileOperationException");
            m_localizedMessage = localizedMessage;
        }

        public FileOperationException(string message, string localizedMessage, System.Exception inner) : base(message, inner)
        {
            m_localizedMessage = localizedMessage;
        }

        public string LocalizedMessage
        {
            get { return m_localizedMessage; }
        }

        private string m_localizedMessage;        
        }
}
