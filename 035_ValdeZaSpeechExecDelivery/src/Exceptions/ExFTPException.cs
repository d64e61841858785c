using System;
using System.Diagnostics;

namespace ValdeZa.SpeechExec.Delivery.Exceptions
{
	/// <summary>
	/// Base for FTP failures. ExCouldntConnectException and ExInvalidPermissionException derive
	/// from it, so catching this type also catches them.
	/// </summary>
	public class ExFTPException : ExBaseDeliveryException
	{


    /// <summary>
    /// Create a new instance of the ExFTPException class.
    /// </summary>
    public ExFTPException()
      : base("ExFTPException")
    {
      // The default message is the short literal given here, not the full type name the base
      // default would use. ToString is inherited and returns only this message.
      Trace.LogEnter("ExFTPException", "ExFTPException");
    }
    /// <summary>
    /// Create a new instance of the ExFTPException class with a specified error message.
    /// </summary>
    /// <param name="sMsg">The message that describes the error.</param>
    public ExFTPException(string sMsg)
      : base(sMsg)
    {
      Trace.LogEnter("ExFTPException", "ExFTPException", "{0}", sMsg);
    }
    /// <summary>
    /// Create a new instance of the ExFTPException class with a specified error message and exception.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="inner">The exception that is the cause of the current exception.</param>
    public ExFTPException(string message, Exception inner)
      : base(message, inner)
    {
      Trace.LogEnter("ExFTPException", "ExFTPException", "{0}", message);
    }
    
    
	}

}
