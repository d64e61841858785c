/*
 * Delivery exception whose message is the shared resource string saying the attachments could be
 * too large.
 */
using ValdeZa.SpeechExec.Common.Resources;


namespace ValdeZa.SpeechExec.Delivery.Exceptions
{
  public sealed class AttachmentCouldBeTooLargeException : ExBaseDeliveryException
	{
	

    internal AttachmentCouldBeTooLargeException()
        : base(CommonErrorStrings.ERROR_GENERIC_MAPI_FAILURE_ATTACHMENTS_COULD_BE_TOO_LARGE )
    {
    }

	}
}
