/*
 * Callback signature announcing a connected device by its numeric Id.
 */
namespace ValdeZa.SpeechExec.DPM
{
    public delegate void DeviceConnectedEvent(long Id);
}
