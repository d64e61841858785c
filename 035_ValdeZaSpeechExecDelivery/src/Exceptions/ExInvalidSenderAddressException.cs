using System;
using System.Diagnostics;

namespace ValdeZa.SpeechExec.Delivery.Exceptions
{
	/// <summary>
	/// Internal and sealed. Outside this assembly it can only be caught as ExPOPSMTPException or a
	/// wider base.
	/// </summary>
	internal sealed class ExInvalidSenderAddressException : ExPOPSMTPException
	{
    /// <summary>
    /// Create a new instance of the ExInvalidSenderAddressException class.
    /// </summary>
    public ExInvalidSenderAddressException()
      : base("Sender address has to be in a valid email format!")
    {
      // The default message is fixed English text. Pass a message to show localized text instead.
      Trace.LogEnter("ExInvalidSenderAddressException", "ExInvalidSenderAddressException");
    }
    /// <summary>
    /// Create a new instance of the ExInvalidSenderAddressException class with a specified error message.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    public ExInvalidSenderAddressException(string message)
      : base(message)
    {
      Trace.LogEnter("ExInvalidSenderAddressException", "ExInvalidSenderAddressException", "{0}", message);
    }
    /// <summary>
    /// Create a new instance of the ExInvalidSenderAddressException class with a specified error message and exception.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="inner">The exception that is the cause of the current exception.</param>
    public ExInvalidSenderAddressException(string message, Exception inner)
      : base(message, inner)
    {
      // The inner exception is kept but not part of ToString output.
      Trace.LogEnter("ExInvalidSenderAddressException", "ExInvalidSenderAddressException", "{0}", message);
    }

    // MRI Launcher requires a specialized version of the ToString() method in order to
    // display the proper message and description. Refer to Exception Database.doc
    // for more information.
    public override string ToString()
    {
      // Returns the message alone, the same as the inherited base override.
      return Message;
    }
	}
}
