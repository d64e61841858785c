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
        TrialLicense,
        /// <summary>A licence taken from a licence server for the time the program runs; it never
        /// expires for the user, so no expiry warning is shown.</summary>
        [LocalizableDescription("LicenseTypeFloating", typeof(CommonStrings))]
        FloatingLicense,
        /// <summary>The reduced program left after a trial expired, without a licence.</summary>
        [LocalizableDescription("LicenseTypeSpeechExecLite", typeof(CommonStrings))]
        SpeechExecLiteLicense
    }
}
