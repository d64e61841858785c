/*
 * Callback signature reporting a single success flag to its handlers.
 */
namespace ValdeZa.SpeechExec.DPM
{
    public delegate void TransferKeywordsEvent(bool success);
}
