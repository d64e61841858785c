/*
 * Kinds of delivery profile; SMTP email is the only one listed.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Delivery
{
    public enum DeliveryProfileType
    {
        EmailSmtp = 0,
    }
}
