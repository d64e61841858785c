/*
 * License kinds numbered 1 to 4; no member is 0.
 */
namespace ValdeZa.SpeechExec.Dictation.Licensing
{
    public enum LicenseType
    {
        Pro_Dongle = 1,
        Pro_SiteLicense = 2,
        Trial = 3,
        Standard_Dictate = 4,
    }
}
