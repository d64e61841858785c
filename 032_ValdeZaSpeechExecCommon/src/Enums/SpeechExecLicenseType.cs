using ValdeZa.SpeechExec.Core.Attributes;
using ValdeZa.SpeechExec.Common.Resources;


namespace ValdeZa.SpeechExec.Common.Enums
{
    public enum SpeechExecLicenseType
    {
        /// <summary>
        /// Each description key is looked up in CommonStrings to get the display text.
        /// </summary>
        [LocalizableDescription("LicenseTypeUnset", typeof(CommonStrings))]
        Unset = 0,
        [LocalizableDescription("LicenseTypeSpeechLive", typeof(CommonStrings))]
        SpeechLiveLicense,
        [LocalizableDescription("LicenseTypeTimeLimited", typeof(CommonStrings))]
        TimeLimitedLicense,
        [LocalizableDescription("LicenseTypeTrial", typeof(CommonStrings))]
        TrialLicense
    }
}
