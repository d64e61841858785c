using System;
using System.Diagnostics;

namespace ValdeZa.SpeechExec.Delivery.Exceptions
{
	/// <summary>
	/// Internal and sealed. Code outside this assembly must catch it as ExFTPException or a wider
	/// base.
	/// </summary>
	internal sealed class ExCouldntConnectException : ExFTPException
	{
    /// <summary>
    /// Create a new instance of the ExCouldntConnectException class.
    /// </summary>
    public ExCouldntConnectException()
      : base("Cannot connect to the FTP server!")
    {
      // The default message is fixed English text, not resource text, so it is shown unlocalized.
      Trace.LogEnter("ExCouldntConnectException", "ExCouldntConnectException");
    }
    /// <summary>
    /// Create a new instance of the ExCouldntConnectException class with a specified error message.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    public ExCouldntConnectException(string message)
      : base(message)
    {
      Trace.LogEnter("ExCouldntConnectException", "ExCouldntConnectException", "{0}", message);
    }
    /// <summary>
    /// Create a new instance of the ExCouldntConnectException class with a specified error message and exception.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="inner">The exception that is the cause of the current exception.</param>
    public ExCouldntConnectException(string message, Exception inner)
      : base(message, inner)
    {
      // The inner exception is kept but not shown, because ToString returns only the message.
      Trace.LogEnter("ExCouldntConnectException", "ExCouldntConnectException", "{0}", message);
    }

    // MRI Launcher requires a specialized version of the ToString() method in order to
    // display the proper message and description. Refer to Exception Database.doc
    // for more information.
    public override string ToString()
    {
      // Returns the message alone, the same as the inherited ExBaseDeliveryException.ToString.
      return Message;
    }
	}
}
