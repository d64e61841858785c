/*
 * Invalid-file exception whose Init sets HResult to SPX_E_INVALIDFILE, and which can carry a file
 * name. ToString is not overridden, so the name is reachable only through FileName.
 */
using System;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Summary description for ExInvalidFile.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExInvalidFile : ExecBaseException
    {
        /// <summary>
        /// Set after Init by the two constructors taking fileName; null for the other three.
        /// </summary>
        private string m_strFileName;

        public ExInvalidFile() : base("InvalidFileException") { Init(); }

        public ExInvalidFile(string message) : base(message) { Init(); }

        public ExInvalidFile(string message, Exception innerException) : base(message, innerException) { Init(); }


        public ExInvalidFile(string message, string fileName) : base(message) 
        { Init(); m_strFileName = fileName; }

        public ExInvalidFile(string message, string fileName, Exception innerException) : base(message, innerException) 
        { Init(); m_strFileName = fileName; }
        
        public string FileName
        {
            get { return m_strFileName; }
        }

        /// <summary>
        /// ExInvalidPropertyConfig reports this same code.
        /// </summary>
        private void Init()
        {
            SetErrorCode(_HResults.SPX_E_INVALIDFILE);
        }

    }
}
