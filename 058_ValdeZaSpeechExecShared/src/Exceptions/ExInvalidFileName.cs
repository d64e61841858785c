/*
 * Exception for a bad file name, reporting SPX_E_INVALIDFILENAME through HResult once Init has
 * replaced the base E_FAIL. ToString is not overridden, so the file name is read only through
 * FileName.
 */
using System;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Summary description for ExInvalidFileName.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExInvalidFileName : ExecBaseException
    {
        /// <summary>
        /// Null unless a constructor taking fileName sets it, which happens after Init.
        /// </summary>
        private string m_strFileName;

        public ExInvalidFileName() : base("InvalidFileNameException") { Init(); }
        public ExInvalidFileName(string message) : base(message) { Init(); }
        public ExInvalidFileName(string message, Exception innerException) : base(message, innerException) { Init(); }

        public ExInvalidFileName(string message, string fileName) : base(message) 
        { Init(); m_strFileName = fileName; }

        public ExInvalidFileName(string message, string fileName, Exception innerException) : base(message, innerException) 
        { Init(); m_strFileName = fileName; }
        
        public string FileName
        {
            get { return m_strFileName; }
        }

        private void Init()
        {
            SetErrorCode(_HResults.SPX_E_INVALIDFILENAME);
        }
    }
}
