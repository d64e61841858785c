/*
 * Choices from a license warning, numbered implicitly from 0 to 2.
 */
namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers
{
    public enum LicenseWarningResult
    {
        OK,
        Cancel,
        OpenInternetSettings,
    }
}
