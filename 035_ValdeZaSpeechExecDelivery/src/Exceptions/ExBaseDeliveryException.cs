using System;
using System.Diagnostics;

using ValdeZa.SpeechExec.Shared.Exceptions;


namespace ValdeZa.SpeechExec.Delivery.Exceptions
{
	/// <summary>
	/// Common base for delivery failures. Catching it covers every exception type in this
	/// namespace.
	/// </summary>
	public class ExBaseDeliveryException : ExecBaseException
	{
    /// <summary>
    /// Create a new instance of the ExBaseDeliveryException class.
    /// </summary>
    public ExBaseDeliveryException()
      : base(typeof(ExBaseDeliveryException).ToString())
    {
      // With no message given, the full type name becomes the message, and ToString then shows
      // that name.
      Trace.LogEnter("ExBaseDeliveryException", "ExBaseDeliveryException");
    }
    /// <summary>
    /// Create a new instance of the ExBaseDeliveryException class with a specified error message.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    public ExBaseDeliveryException(string message)
      : base(message)
    {
      Trace.LogEnter("ExBaseDeliveryException", "ExBaseDeliveryException", "{0}", message);
    }
    /// <summary>
    /// Create a new instance of the ExBaseDeliveryException class with a specified error message and exception.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="inner">The exception that is the cause of the current exception.</param>
    public ExBaseDeliveryException(string message, Exception inner)
      : base(message, inner)
    {
      Trace.LogEnter("ExBaseDeliveryException", "ExBaseDeliveryException", "{0}", message);
    }

	  // MRI Launcher requires a specialized version of the ToString() method in order to
		// display the proper message and description. Refer to Exception Database.doc
		// for more information.
		public override string ToString()
		{
      // Unlike Exception.ToString, this leaves out the type name, stack trace and inner exception.
      // Log StackTrace or InnerException separately when they are needed.
      return Message;
		}


	}

}
