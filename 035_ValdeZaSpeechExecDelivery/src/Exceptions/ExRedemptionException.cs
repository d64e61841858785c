using System;
using System.Diagnostics;

namespace ValdeZa.SpeechExec.Delivery.Exceptions
{
	/// <summary>
	/// Internal, so code outside this assembly can only catch it as ExBaseDeliveryException or
	/// ExecBaseException.
	/// </summary>
	internal class ExRedemptionException : ExBaseDeliveryException
	{


    /// <summary>
    /// Create a new instance of the ExRedemptionException class.
    /// </summary>
    public ExRedemptionException()
      : base("RedemptionException")
    {
      // The default message is the fixed literal given here and is not localized.
      Trace.LogEnter("ExRedemptionException", "ExRedemptionException");
    }
    /// <summary>
    /// Create a new instance of the ExRedemptionException class with a specified error message.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    public ExRedemptionException(string message)
      : base(message)
    {
      Trace.LogEnter("ExRedemptionException", "ExRedemptionException", "{0}", message);
    }
    /// <summary>
    /// Create a new instance of the ExRedemptionException class with a specified error message and exception.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="inner">The exception that is the cause of the current exception.</param>
    public ExRedemptionException(string message, Exception inner)
      : base(message, inner)
    {
      Trace.LogEnter("ExRedemptionException", "ExRedemptionException", "{0}", message);
    }

    // MRI Launcher requires a specialized version of the ToString() method in order to
    // display the proper message and description. Refer to Exception Database.doc
    // for more information.
    public override string ToString()
    {
      // Returns the message alone, the same as the inherited override.
      return Message;
    }

  }
}
