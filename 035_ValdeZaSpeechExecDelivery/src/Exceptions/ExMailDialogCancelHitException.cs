using System;
using System.Diagnostics;
using ValdeZa.SpeechExec.Delivery.Properties;


namespace ValdeZa.SpeechExec.Delivery.Exceptions
{
    /// <summary>
    /// The <code>ExMailDialogCancelHitException</code> class should be thrown 
    /// when the user cancels the mail dialogs.
    /// Its primary purpose is to stop any further attemps at transferring files.
    /// 
    /// This exception will be used by the BatchC class in order to stop iteration
    /// of profiles within the batch.
    /// </summary>
    public class ExMailDialogCancelHitException : ExBaseDeliveryException
    {


        /// <summary>
        /// Create a new instance of the ExMailDialogCancelHitException class.
        /// </summary>
        public ExMailDialogCancelHitException()
            : base(Properties.Resources.MESSAGE_USER_HIT_CANCEL_IN_MAIL_POPUP_DIALOG)
        {
            // The default message comes from the assembly resources and follows the UI culture.
            // The sibling exceptions default to fixed English or type-name text instead.
            Trace.LogEnter("ExMailDialogCancelHitException", "ExMailDialogCancelHitException");
        }
        /// <summary>
        /// Create a new instance of the ExMailDialogCancelHitException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public ExMailDialogCancelHitException(string message)
            : base(message)
        {
            // A custom message replaces the resource text. Handlers that react to a cancel should
            // test the exception type, not the message.
            Trace.LogEnter("ExMailDialogCancelHitException", "ExMailDialogCancelHitException", "{0}", message);
        }
        /// <summary>
        /// Create a new instance of the ExMailDialogCancelHitException class with a specified error message and exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public ExMailDialogCancelHitException(string message, Exception inner)
            : base(message, inner)
        {
            Trace.LogEnter("ExMailDialogCancelHitException", "ExMailDialogCancelHitException", "{0}", message);
        }

        // MRI Launcher requires a specialized version of the ToString() method in order to
        // display the proper message and description. Refer to Exception Database.doc
        // for more information.
        public override string ToString()
        {
            // Gives the same result as the inherited ExBaseDeliveryException.ToString: the message
            // alone.
            return Message;
        }


    }

}
