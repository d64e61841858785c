/*
 * Numbers the foot control pedals from left to center, starting at one.
 */
namespace ValdeZa.SpeechExec.AudioManager.Enums
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum FootControlButton
    {
        Left = 1,
        Right = 2,
        Middle = 3,
        Center = 4
    }
}
