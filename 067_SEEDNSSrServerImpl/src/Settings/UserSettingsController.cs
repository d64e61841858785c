using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Shared;
using SpExec.Common.Profiles;

namespace SEEDNSSrServerImpl.Settings
{
    /// <summary>
    /// The XML profile the SR server runs with (the service account's "user.xml"), opened once at start-up and read by
    /// every component; ReloadSettings reads the file again to take the administrator's later edits.
    /// </summary>
    public class UserSettingsController
    {
        private UserSettings _userSettings;

        public static UserSettingsController I { get; private set; }

        public static void Initialize(UserSettings userSettings)
        {
            I = new UserSettingsController { _userSettings = userSettings };
        }

        public static void ReloadSettings()
        {
            var userSettings = new UserSettings(true, enWorklistUserRoleEnum.Author, false, false, null);
            userSettings.initFromFile(I._userSettings.FileName);
            I._userSettings = userSettings;
        }

        private SettingItemBase GetItem(SettingID id)
        {
            return I._userSettings.getItem(id, (int)enWorklistUserRoleEnum.Author);
        }

        public StringSettingItem GetStringItem(SettingID id)
        {
            return (StringSettingItem)GetItem(id);
        }

        public IntSettingItem GetIntItem(SettingID id)
        {
            return (IntSettingItem)GetItem(id);
        }

        public BoolSettingItem GetBoolItem(SettingID id)
        {
            return (BoolSettingItem)GetItem(id);
        }

        /// <summary>A profile list setting (such as the e-mail profiles); null when it holds none.</summary>
        public ProfileCollection GetProfileColl(SettingID id)
        {
            var value = GetStringItem(id)?.Value;
            return string.IsNullOrEmpty(value) ? null : XMLProfileListHelper.fromBase64(value);
        }
    }
}
