/*
 * Parameterless callback signature whose handler returns a boolean to the raiser.
 */
namespace ValdeZa.SpeechExec.DPM
{
    public delegate bool EncryptionCheckedEvent();
}
