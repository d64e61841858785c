/*
 * Each subtype in hex is 0xN0001 with N from 1 to 6 (for example ProDictate60 is 0x60001), except
 * Beta, which is 0x10000.
 */
namespace ValdeZa.SpeechExec.Dictation.Licensing
{
    /// <summary>
    /// Dictation and Transcribe license's subtype.
    /// </summary>
    public enum LicenseSubType
    {
        ProDictate = 65537,

        ProTranscribe = 131073,

        DictateUpgradeProDongle = 196609, 
        
        Transcribe = 262145,
        
        Beta = 65536,
        
        ProDictate60 = 393217,
        
        ProTranscribe60 = 327681,
    }
}
