/*
 * Exception for an unsupported audio format, with HResult SPX_E_INVALIDAUDIOFORMAT set by Init in
 * every constructor. ToString is not overridden here, so its text is the standard exception text.
 */
using System;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Summary description for ExInvalidAudioFormat.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExInvalidAudioFormat : ExecBaseException
    {
        /// <summary>
        /// Holds the format text only when one of the two constructors taking strFormat is used;
        /// otherwise it is null.
        /// </summary>
        private string m_strFormat;

        public ExInvalidAudioFormat() : base("ExInvalidAudioFormatException") { Init(); }

        public ExInvalidAudioFormat(string message) : base(message) { Init(); }

        public ExInvalidAudioFormat(string message, Exception innerException) : base(message, innerException) { Init(); }

        public ExInvalidAudioFormat(string message, string strFormat) : base(message) 
        { Init(); m_strFormat = strFormat; }

        public ExInvalidAudioFormat(string message, string strFormat, Exception innerException) : base(message, innerException) 
        { Init(); m_strFormat = strFormat; }

        private void Init()
        {
            SetErrorCode(_HResults.SPX_E_INVALIDAUDIOFORMAT);
        }
    }
}
