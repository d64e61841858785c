/*
 * Holds the network share's path, credentials and subfolder type. Each setter passes the owning
 * setting's lock check and then the validator keyed by the property ID before the field changes,
 * so a rejected value leaves the old one in place.
 */
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Common.Configuration.Setting;
using GALNENIA.SpeechAir.Common.Configuration.Validation;

namespace GALNENIA.SpeechAir.Common.Configuration
{
    /// <summary>
    /// The network share the recorder uploads dictations to. Changes go through the owning setting's lock check and
    /// the NetworkShare.* validators, like the fields of a WLAN.
    /// </summary>
    internal class NetworkShare : INetworkShare
    {
        private readonly SettingBase<NetworkShare> _SettingBase;
        private string _Path;
        private string _Username;
        private string _Password;
        private NetworkShareSubfolderType _SubfolderType;

        /// <summary>
        /// Stores the arguments directly, without lock check or validation; they come in the order
        /// password, path, subfolder type, username.
        /// </summary>
        public NetworkShare(SettingBase<NetworkShare> settingBase, string password, string path, NetworkShareSubfolderType subfolderType, string username)
        {
            _SettingBase = settingBase;
            _Password = password;
            _Path = path;
            _SubfolderType = subfolderType;
            _Username = username;
        }

        public string Path
        {
            get { return _Path; }
            set { Set(ref _Path, value, "NetworkShare.Path"); }
        }

        public string Username
        {
            get { return _Username; }
            set { Set(ref _Username, value, "NetworkShare.Username"); }
        }

        public string Password
        {
            get { return _Password; }
            set { Set(ref _Password, value, "NetworkShare.Password"); }
        }

        public NetworkShareSubfolderType SubfolderType
        {
            get { return _SubfolderType; }
            set { Set(ref _SubfolderType, value, "NetworkShare.SubfolderType"); }
        }

        /// <summary>
        /// Generic, so the enum SubfolderType goes through the same steps as the strings and
        /// reaches the validator as its own type. A null owning setting skips only the lock check.
        /// </summary>
        private void Set<T>(ref T field, T value, string propertyId)
        {
            _SettingBase?.ThrowIfModificationIsNotEnabled();
            ConfigurationSettingValidator.I.ValidateWithThrow(propertyId, value);
            field = value;
        }
    }
}
