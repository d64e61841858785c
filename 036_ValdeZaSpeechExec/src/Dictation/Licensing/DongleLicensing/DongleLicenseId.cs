/*
 * Dongle license IDs stored as ushort; the values are explicit and not in declaration order.
 */
namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing
{
    public enum DongleLicenseId : ushort
    {
        ProDictate = 101,
        ProTranscribe = 102,
        Transcribe = 104,
        Transcribe60 = 103,
        ProTranscribe60 = 105,
        ProDictate60 = 106,
        Enterprise = 501
    }
}
