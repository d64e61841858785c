using System;
using System.Diagnostics;

namespace ValdeZa.SpeechExec.Delivery.Exceptions
{
    /// <summary>
    /// Public and not sealed, unlike ExCouldntConnectException. Code outside this assembly can
    /// catch it or derive from it, and catching ExFTPException also catches it.
    /// </summary>
    public class ExInvalidPermissionException : ExFTPException
    {
        /// <summary>
        /// Create a new instance of the ExInvalidPermissionException class.
        /// </summary>
        public ExInvalidPermissionException()
          : base("No permission accessing a resource on the FTP server!")
        {
            // The default message is fixed English text and is not localized.
            Trace.LogEnter("ExInvalidPermissionException", "ExInvalidPermissionException");
        }
        /// <summary>
        /// Create a new instance of the ExInvalidPermissionException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public ExInvalidPermissionException(string message)
          : base(message)
        {
            Trace.LogEnter("ExInvalidPermissionException", "ExInvalidPermissionException", "{0}", message);
        }
        /// <summary>
        /// Create a new instance of the ExInvalidPermissionException class with a specified error message and exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public ExInvalidPermissionException(string message, Exception inner)
          : base(message, inner)
        {
            // The inner exception is kept for callers to read. ToString does not include it.
            Trace.LogEnter("ExInvalidPermissionException", "ExInvalidPermissionException", "{0}", message);
        }

        // MRI Launcher requires a specialized version of the ToString() method in order to
        // display the proper message and description. Refer to Exception Database.doc
        // for more information.
        public override string ToString()
        {
            // Returns the message alone, matching what ExFTPException inherits.
            return Message;
        }
    }
}
