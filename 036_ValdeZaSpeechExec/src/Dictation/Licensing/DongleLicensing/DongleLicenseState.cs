/*
 * Dongle license states stored as uint; None is 0, the default value.
 */
namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing
{
    public enum DongleLicenseState : uint
    {
        None = 0,
        DownloadedFull = 1,
        Downloaded30day = 2,
        ConnectedFullDongle = 3,
        ConnectedOldDongle = 4
    }
}
