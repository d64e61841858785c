/*
 * Callback signature taking an encryption type and an author profile name, and returning a
 * boolean.
 */
using ValdeZa.SpeechExec.DPM.Enums;

namespace ValdeZa.SpeechExec.DPM
{
    public delegate bool TransferEncryptionSettingEvent(enEncryptionType encType, string authorProfileName);
}
