/*
 * Callback signature announcing a disconnected device by its numeric Id.
 */
namespace ValdeZa.SpeechExec.DPM
{
    public delegate void DeviceDisconnectedEvent(long Id);
}
