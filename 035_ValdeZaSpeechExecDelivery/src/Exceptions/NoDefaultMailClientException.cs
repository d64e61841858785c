/*
 * Delivery exception with the shared missing-default-mail-program message; only this assembly can
 * construct it.
 */
using ValdeZa.SpeechExec.Common.Resources;


namespace ValdeZa.SpeechExec.Delivery.Exceptions
{
  public sealed class NoDefaultMailClientException : ExBaseDeliveryException
  {
    internal NoDefaultMailClientException()
        : base(CommonErrorStrings.ERROR_NO_DEFAULT_EMAIL_PROGRAM)
    {
    }
  }
}
