/*
 * Pages of the licensing wizard, numbered implicitly by position, from SelectLicenseType at 0 to
 * ErrorResult at 12.
 */
namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Enums
{
    public enum LicensingWizardPage
    {
        SelectLicenseType,
        Login,
        ChangeProductKey,
        RegisterLicense,
        WhyRegister,
        EULAAndPrivacyTerms,
        SpeechProfileFound,
        TransferLicense,
        ResetPassword,
        SelectSpeechLiveAccount,
        Progress,
        SuccessResult,
        ErrorResult
    }
}
