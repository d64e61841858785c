using System;
using System.Diagnostics;

namespace ValdeZa.SpeechExec.Delivery.Exceptions
{
	/// <summary>
	/// GroupWise delivery failure. It does not override ToString, so the base version applies and
	/// returns only Message.
	/// </summary>
	public class ExGroupWiseException : ExBaseDeliveryException
	{


    /// <summary>
    /// Create a new instance of the ExGroupWiseException class.
    /// </summary>
    public ExGroupWiseException()
      : base("ExGroupWiseException")
    {
      // The default message is the short literal class name, not resource text, so it is never
      // localized.
      Trace.LogEnter("ExGroupWiseException", "ExGroupWiseException");
    }
    /// <summary>
    /// Create a new instance of the ExGroupWiseException class with a specified error message.
    /// </summary>
    /// <param name="sMsg">The message that describes the error.</param>
    public ExGroupWiseException(string sMsg)
      : base(sMsg)
    {
      Trace.LogEnter("ExGroupWiseException", "ExGroupWiseException", "{0}", sMsg);
    }
    /// <summary>
    /// Create a new instance of the ExGroupWiseException class with a specified error message and exception.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="inner">The exception that is the cause of the current exception.</param>
    public ExGroupWiseException(string message, Exception inner)
      : base(message, inner)
    {
      Trace.LogEnter("ExGroupWiseException", "ExGroupWiseException", "{0}", message);
    }
    
    
	}

}
