/*
 * Tells whether a SpeechMike is connected through a docking station or an air bridge.
 */
namespace ValdeZa.SpeechExec.AudioManager.Enums
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SpeechMikeConnectionMode
    {
        ConnectedViaDockingStation,
        ConnectedViaAirBridge
    }
}
