/*
 * Four SpeechMike battery levels, from high down to low, then off.
 */
namespace ValdeZa.SpeechExec.AudioManager.Enums
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SpeechMikeBatteryStatus
    {
        High,
        Medium,
        Low,
        Off
    }
}
