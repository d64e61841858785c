using System;
using System.Diagnostics;

namespace ValdeZa.SpeechExec.Delivery.Exceptions
{
	/// <summary>
	/// Lotus Notes delivery failure. It uses the inherited ToString, which returns only Message.
	/// </summary>
	public class ExLotusNotesException : ExBaseDeliveryException
	{


    /// <summary>
    /// Create a new instance of the ExLotusNotesException class.
    /// </summary>
    public ExLotusNotesException()
      : base("ExLotusNotesException")
    {
      // The default message is the short literal class name, not resource text, so it is never
      // localized.
      Trace.LogEnter("ExLotusNotesException", "ExLotusNotesException");
    }
    /// <summary>
    /// Create a new instance of the ExLotusNotesException class with a specified error message.
    /// </summary>
    /// <param name="sMsg">The message that describes the error.</param>
    public ExLotusNotesException(string sMsg)
      : base(sMsg)
    {
      Trace.LogEnter("ExLotusNotesException", "ExLotusNotesException", "{0}", sMsg);
    }
    /// <summary>
    /// Create a new instance of the ExLotusNotesException class with a specified error message and exception.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="inner">The exception that is the cause of the current exception.</param>
    public ExLotusNotesException(string message, Exception inner)
      : base(message, inner)
    {
      Trace.LogEnter("ExLotusNotesException", "ExLotusNotesException", "{0}", message);
    }
    
    
	}

}
