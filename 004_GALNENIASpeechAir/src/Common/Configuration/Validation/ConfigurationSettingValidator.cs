namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    using System.Collections.Generic;
    using GALNENIA.SpeechAir.SDK;

    /// <summary>
    /// The setting validator.
    /// </summary>
    internal class ConfigurationSettingValidator : ConfigurationSettingValidatorBase
    {
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="ConfigurationSettingValidator" /> class.
        /// </summary>
        protected ConfigurationSettingValidator()
        {
            // WLAN Settings
            this._SettingValidators.Add("WLAN.SSID", new List<object> { new TextLengthValidator(200) });
            // The value is checked against the SDK SecurityMode enum, whose members are None, WEP
            // and WPA.
            this._SettingValidators.Add("WLAN.SecurityMode", new List<object> { new EnumValidator<SecurityMode>() });
            // TextLengthValidator sets only a maximum length, so an empty password passes because
            // 0 <= 200.
            this._SettingValidators.Add("WLAN.WEPPassword", new List<object> { new TextLengthValidator(200) });
            this._SettingValidators.Add("WLAN.WPAPassword", new List<object> { new TextLengthValidator(200) });
            this._SettingValidators.Add("WLAN.ProxyHostName", new List<object> { new TextLengthValidator(200) });
            this._SettingValidators.Add("WLAN.ProxyMode", new List<object> { new EnumValidator<ProxyMode>() });
            // The bypass list may hold up to 1000 characters, well above the 200 allowed for the
            // other WLAN texts.
            this._SettingValidators.Add("WLAN.ProxyByPass", new List<object> { new TextLengthValidator(1000) });
            // The bounds 1 and 65535 match the TCP port number range and exclude port 0.
            this._SettingValidators.Add("WLAN.ProxyPort", new List<object> { new NumberRangeValidator<int>(1, 65535) });

            // Advanced OS setings
            this._SettingValidators.Add("SmartButtonStartApp", new List<object> { new TextLengthValidator(200) });
            // PINValidator is shared with ApplicationCode further down.
            this._SettingValidators.Add("ScreenLockPIN", new List<object> { new PINValidator() });
            // An empty string passes. Otherwise the value must be 4 to 16 characters long and
            // contain at least one ASCII letter: "1234" fails and "abc1" passes.
            this._SettingValidators.Add("ScreenLockPassword", new List<object> { new ScreenLockPasswordValidator() });
            // The lock-screen owner text is capped at 50 characters.
            this._SettingValidators.Add("OwnerInfo", new List<object> { new TextLengthValidator(50) });

            // Locale setting
            this._SettingValidators.Add("Language", new List<object> { new EnumValidator<Language>() });

            // DateTimeSetting
            this._SettingValidators.Add("NTPServerAddress", new List<object> { new TextLengthValidator(200) });
            // The value is checked against SpeechAirTimeZone.
            this._SettingValidators.Add("TimeZone", new List<object> { new EnumValidator<SpeechAirTimeZone>() });
            this._SettingValidators.Add("DateFormat", new List<object> { new EnumValidator<DateFormat>() });

            // AppTaskSettings
            this._SettingValidators.Add("InstallAppPaths", new List<object> { new ApkPathValidator() });
            this._SettingValidators.Add("UninstallApps", new List<object> { new PackageNameValidator() });
            // An empty or null path passes. Otherwise the extension must be .jpg or .png in any
            // letter case, and File.GetAttributes must succeed; when it throws, the result is
            // PathIsInvalid.
            this._SettingValidators.Add("Wallpaper", new List<object> { new WallpaperFilePathValidator() });
            this._SettingValidators.Add("Firmware", new List<object> { new FirmwareFilePathValidator() });

            // PDR Settings
            this._SettingValidators.Add("Authors", new List<object> { new TextLengthValidator(30), new AuthorNameValidator() });
            // Two validators are registered for this key: a 30-character cap and an author name
            // check.
            this._SettingValidators.Add("Worktypes", new List<object> { new TextLengthValidator(30) });
            this._SettingValidators.Add("Categories", new List<object> { new TextLengthValidator(30) });
            this._SettingValidators.Add("Deliveries", new List<object> { new TextLengthValidator(30) });
            this._SettingValidators.Add("DataListURL", new List<object> { new TextLengthValidator(300) });
            // The share password may be up to 100 characters, while the share username may be up
            // to 50.
            this._SettingValidators.Add("NetworkShare.Password", new List<object> { new TextLengthValidator(100) });
            this._SettingValidators.Add("NetworkShare.Path", new List<object> { new TextLengthValidator(300) });
            this._SettingValidators.Add("NetworkShare.SubfolderType", new List<object> { new EnumValidator<NetworkShareSubfolderType>() });
            this._SettingValidators.Add("NetworkShare.Username", new List<object> { new TextLengthValidator(50) });
            this._SettingValidators.Add("MobileServer.Password", new List<object> { new TextLengthValidator(50) });
            this._SettingValidators.Add("MobileServer.URL", new List<object> { new TextLengthValidator(300) });
            this._SettingValidators.Add("MobileServer.Username", new List<object> { new TextLengthValidator(50) });
            // SliderConfiguration has five members, from International to Classic.
            this._SettingValidators.Add("SliderConfiguration", new List<object> { new EnumValidator<SliderConfiguration>() });
            this._SettingValidators.Add("SmartButton", new List<object> { new EnumValidator<SmartButton>() });
            // Each of the four record-screen line keys uses the same RecordScreenText enum.
            this._SettingValidators.Add("RecordScreenText1", new List<object> { new EnumValidator<RecordScreenText>() });
            this._SettingValidators.Add("RecordScreenText2", new List<object> { new EnumValidator<RecordScreenText>() });
            this._SettingValidators.Add("RecordScreenText3", new List<object> { new EnumValidator<RecordScreenText>() });
            this._SettingValidators.Add("RecordScreenText4", new List<object> { new EnumValidator<RecordScreenText>() });
            // This uses the SDK DeleteDictations enum, not DeleteDictationsIOS, whose member order
            // differs.
            this._SettingValidators.Add("DeleteDictations", new List<object> { new EnumValidator<DeleteDictations>() });
            // SDK EditMode has no AlwaysAsk member, unlike EditModeAndroid.
            this._SettingValidators.Add("EditMode", new List<object> { new EnumValidator<EditMode>() });
            this._SettingValidators.Add("MicrophoneSensitivity", new List<object> { new EnumValidator<MicrophoneSensitivity>() });
            this._SettingValidators.Add("MicrophoneDirectivityInHand", new List<object> { new EnumValidator<MicrophoneDirectivity>() });
            this._SettingValidators.Add("MicrophoneDirectivityOnDesk", new List<object> { new EnumValidator<MicrophoneDirectivity>() });
            this._SettingValidators.Add("AudioFormat", new List<object> { new EnumValidator<AudioFormat>() });
            // The four default-index keys use uint bounds of 0 and 20.
            this._SettingValidators.Add("DefaultAuthorIndex", new List<object> { new NumberRangeValidator<uint>(0, 20) });
            this._SettingValidators.Add("DefaultWorktypeIndex", new List<object> { new NumberRangeValidator<uint>(0, 20) });
            this._SettingValidators.Add("DefaultCategoryIndex", new List<object> { new NumberRangeValidator<uint>(0, 20) });
            this._SettingValidators.Add("DefaultDeliveryIndex", new List<object> { new NumberRangeValidator<uint>(0, 20) });
            // Because emptyIsValid is true, an empty key passes. Otherwise the length must be 4 to
            // 16: "abc" gives TextLenghtIsOutOfRange and "abcd" gives OK.
            this._SettingValidators.Add("EncryptionKey", new List<object> { new TextLengthRangeValidator(4, 16, true) });
            // The jump-back time takes an int between 0 and 4.
            this._SettingValidators.Add("JumpBackTime", new List<object> { new NumberRangeValidator<int>(0, 4) });

            // Server settings
            this._SettingValidators.Add("OS_PRDMServerAddress", new List<object> { new TextLengthValidator(200), new URLValidator() });
            this._SettingValidators.Add("PDR_PRDMServerAddress", new List<object> { new TextLengthValidator(200), new URLValidator() });
            // The OS poll interval uses RefreshInterval, whose values run from 60 to 10080
            // minutes. The PDR poll interval on the next entry uses the SDK TimeInterval enum
            // instead.
            this._SettingValidators.Add("OS_PRDMServerPollInterval", new List<object> { new EnumValidator<RefreshInterval>() });
            this._SettingValidators.Add("PDR_PRDMServerPollInterval", new List<object> { new EnumValidator<TimeInterval>() });
            // ApplicationCode reuses the PIN format check used for ScreenLockPIN.
            this._SettingValidators.Add("ApplicationCode", new List<object> { new PINValidator() });
            // EMSURL uses the same pair of validators as the two server addresses above.
            this._SettingValidators.Add("EMSURL", new List<object> { new TextLengthValidator(200), new URLValidator() });
        }

        #endregion

        #region Instance

        /// <summary>
        /// Gets the singleton instance of <see cref="ConfigurationSettingValidator"/>
        /// </summary>
        public static ConfigurationSettingValidator I { get; } = new ConfigurationSettingValidator();

        #endregion
    }
}
