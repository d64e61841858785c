/*
 * File-not-found exception with HResult SPX_E_FILENOTFOUND. It can carry the file name, which
 * FileName exposes and which ToString prints on its own line after the message.
 */
using System;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Summary description for ExFileNotFound.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExFileNotFound : ExecBaseException
    {
        /// <summary>
        /// Null unless a constructor taking fileName sets it, which happens after Init has run.
        /// </summary>
        private string m_strFileName;
        
        public ExFileNotFound() : base("FileNotFoundException") { Init(); }

        public ExFileNotFound(string message) : base(message) { Init(); }

        public ExFileNotFound(string message, Exception innerException) : base(message, innerException) { Init(); }

        public ExFileNotFound(string message, string fileName) : base(message) 
        { Init(); m_strFileName = fileName; }

        public ExFileNotFound(string message, string fileName, Exception innerException) : base(message, innerException) 
        { Init(); m_strFileName = fileName; }

        private void Init()
        {
            SetErrorCode(_HResults.SPX_E_FILENOTFOUND);
        }
    
        public string FileName
        {
            get { return m_strFileName; }
        }

        public override String ToString()
        {
            String message = this.GetType().FullName + ": " + this.Message;
            
            // Skipped when null or empty. With message "Open failed" and name "a.wav", the text is
            // the full type name, ": Open failed", a newline, then "a.wav".
            if (m_strFileName != null && m_strFileName.Length > 0)
                message = message + Environment.NewLine + m_strFileName;

            if (this.InnerException != null)
                message = message + " ---> " + this.InnerException.ToString();

            // StackTrace is null before the exception is thrown, so no trace line is added then.
            if (this.StackTrace != null)
                message = message + Environment.NewLine + this.StackTrace;

            return message;
        }
    }
}
