/*
 * Read-only-drive exception with HResult SPX_E_DRIVEREADONLY. It can also carry a drive name,
 * which callers read through DriveName and which ToString adds to the exception text.
 */
using System;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Summary description for ExDriveReadOnly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExDriveReadOnly : ExecBaseException
    {
        /// <summary>
        /// Stays null unless one of the two constructors taking DriveName is used; those set it
        /// after Init.
        /// </summary>
        private string m_strDriveName = null;

        public ExDriveReadOnly() : base("DriveReadOnlyException") { Init(); }
        
        public ExDriveReadOnly(string message) : base(message) { Init(); }

        public ExDriveReadOnly(string message, Exception innerException) : base(message, innerException) { Init(); }
        
        public ExDriveReadOnly(string message, string DriveName) : base(message) 
        { Init(); m_strDriveName = DriveName; }
        
        public ExDriveReadOnly(string message, string DriveName, Exception innerException) : base(message, innerException) 
        { Init(); m_strDriveName = DriveName; }

        private void Init()
        {
            SetErrorCode(_HResults.SPX_E_DRIVEREADONLY);
        }

        public string DriveName
        {
            get { return m_strDriveName; }
        }

        public override String ToString()
        {
            String message = this.GetType().FullName + ": " + this.Message;
            
            // A null or empty name adds no line, so the text is then just the type and message,
            // any inner exception after " ---> ", and the stack trace.
            if (m_strDriveName != null && m_strDriveName.Length > 0)
                message = message + Environment.NewLine + m_strDriveName;

            if (this.InnerException != null)
                message = message + " ---> " + this.InnerException.ToString();

            // StackTrace is null until the exception has been thrown, so an instance that was only
            // constructed prints no trace.
            if (this.StackTrace != null)
                message = message + Environment.NewLine + this.StackTrace;

            return message;
        }
    }
}
