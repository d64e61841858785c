/*
 * Holds one mobile server's URL, user name and password. Each setter runs the lock check and then
 * validation before it stores the value, so a rejected value leaves the old one in place.
 */
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Common.Configuration.Setting;
using GALNENIA.SpeechAir.Common.Configuration.Validation;

namespace GALNENIA.SpeechAir.Common.Configuration
{
    /// <summary>
    /// One of the recorder's five mobile servers. Changes go through the owning setting's lock check and the
    /// MobileServer.* validators.
    /// </summary>
    internal class MobileServer : IMobileServer
    {
        private readonly SettingBase<MobileServer> _SettingBase;
        private string _URL;
        private string _Username;
        private string _Password;

        /// <summary>
        /// Fields are stored as given, with no lock check or validation; the arguments come in the
        /// order password, url, username.
        /// </summary>
        public MobileServer(SettingBase<MobileServer> settingBase, string password, string url, string username)
        {
            _SettingBase = settingBase;
            _Password = password;
            _URL = url;
            _Username = username;
        }

        public string URL
        {
            get { return _URL; }
            set { Set(ref _URL, value, "MobileServer.URL"); }
        }

        public string Username
        {
            get { return _Username; }
            set { Set(ref _Username, value, "MobileServer.Username"); }
        }

        public string Password
        {
            get { return _Password; }
            set { Set(ref _Password, value, "MobileServer.Password"); }
        }

        private void Set(ref string field, string value, string propertyId)
        {
            // A null owning setting skips only the lock check, and validation still runs. The lock
            // check comes first, so a locked setting throws even for a valid value.
            _SettingBase?.ThrowIfModificationIsNotEnabled();
            ConfigurationSettingValidator.I.ValidateWithThrow(propertyId, value);
            field = value;
        }
    }
}
