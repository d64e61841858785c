/*
 * Callback signature carrying a numeric Id and the scanned barcode string.
 */
namespace ValdeZa.SpeechExec.DPM
{
    public delegate void BarcodeStringScannedEvent(long Id, string barcode);
}
