/*
 * Callback signature reporting a ready device, carrying only its numeric Id.
 */
namespace ValdeZa.SpeechExec.DPM
{
    public delegate void DeviceReadyEvent(long Id);
}
