using System;
using System.Diagnostics;

namespace ValdeZa.SpeechExec.Delivery.Exceptions
{
	/// <summary>
	/// Base for POP/SMTP failures. ExInvalidSenderAddressException derives from it, so catching
	/// this type also catches invalid sender addresses.
	/// </summary>
	public class ExPOPSMTPException : ExBaseDeliveryException
	{
    /// <summary>
    /// Create a new instance of the ExPOPSMTPException class.
    /// </summary>
    public ExPOPSMTPException()
      : base("ExPOPSMTPException")
    {
      // The default message is the short literal class name. ToString comes from the base and
      // returns only this message.
      Trace.LogEnter("ExPOPSMTPException", "ExPOPSMTPException");
    }
    /// <summary>
    /// Create a new instance of the ExPOPSMTPException class with a specified error message.
    /// </summary>
    /// <param name="sMsg">The message that describes the error.</param>
    public ExPOPSMTPException(string sMsg)
      : base(sMsg)
    {
      Trace.LogEnter("ExPOPSMTPException", "ExPOPSMTPException", "{0}", sMsg);
    }
    /// <summary>
    /// Create a new instance of the ExPOPSMTPException class with a specified error message and exception.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="inner">The exception that is the cause of the current exception.</param>
    public ExPOPSMTPException(string message, Exception inner)
      : base(message, inner)
    {
      Trace.LogEnter("ExPOPSMTPException", "ExPOPSMTPException", "{0}", message);
    }
    

	}

}
