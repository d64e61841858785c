/*
 * Kinds of licensing operation; no member has an explicit value, so each is numbered 0 to 8 by
 * position, and reordering changes those numbers.
 */
namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Enums
{
    /// <summary>
    /// Enumerates details of licensing operations.
    /// </summary>
    public enum LicensingOperationType
    {
        RegisterAndActivate,
        RegisterTrial,
        LoginToSpeechLive,
        LoginToSpeechProfile,
        ResetPassword,
        TransferLicense,
        ChangeProductKey,
        QueryRegistration,
        UpdateRegistration,
    }
}
