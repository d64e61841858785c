/*
 * Constant ids for a handful of recorder settings, each made with nameof so its text always equals
 * its own member name; PDR_PRDMServerAddress therefore reads "PDR_PRDMServerAddress", matching the
 * id the recorder configuration gives its PRDM server address setting. Renaming a constant renames
 * the id it carries.
 */
namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// Property names of recorder settings, as the configuration editors and repositories address them.
    /// </summary>
    internal static class SettingNames
    {
        public const string PDR_PRDMServerAddress = nameof(PDR_PRDMServerAddress);
        public const string PDR_PRDMServerPollInterval = nameof(PDR_PRDMServerPollInterval);
        public const string DataListURL = nameof(DataListURL);
        public const string DataListRefreshInterval = nameof(DataListRefreshInterval);
        public const string DataListVisibleColumn1 = nameof(DataListVisibleColumn1);
        public const string DataListVisibleColumn2 = nameof(DataListVisibleColumn2);
        public const string DataListAuthorColumn = nameof(DataListAuthorColumn);
        public const string DeleteDictations = nameof(DeleteDictations);
        public const string EditModeAndroid = nameof(EditModeAndroid);
        public const string EmailSendingEnabled = nameof(EmailSendingEnabled);
        public const string DictationHubEnabled = nameof(DictationHubEnabled);
        public const string SpeechLiveEnabled = nameof(SpeechLiveEnabled);
    }
}
