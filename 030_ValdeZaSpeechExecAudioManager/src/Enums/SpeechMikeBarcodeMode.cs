/*
 * Chooses whether SpeechMike barcode input arrives as keystrokes or as events.
 */
namespace ValdeZa.SpeechExec.AudioManager.Enums
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SpeechMikeBarcodeMode 
    {
        Keyboard,
        BarcodeEvent
    }
}
