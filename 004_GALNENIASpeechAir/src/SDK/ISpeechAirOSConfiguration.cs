namespace GALNENIA.SpeechAir.SDK
{
    using System.Collections.Generic;

    /// <summary>
    /// The configuration of SpeechAir OS
    /// </summary>
    public interface ISpeechAirOSConfiguration
    {
        /// <summary>
        ///   Gets when true then WLAN is enabled.
        /// </summary>
        ISimpleSetting<bool> WLANEnabled { get; }

        /// <summary>
        ///   Gets when true then user networks are used.
        /// </summary>
        ISimpleSetting<bool> UserNetworksEnabled { get; }

        /// <summary>
        ///   Gets the WLAN configuration list.
        /// </summary>
        IWLANList WLANs { get; }

        /// <summary>
        ///   Gets when Bluetooth is enabled on the device.
        /// </summary>
        ISimpleSetting<bool> BluetoothEnabled { get; }

        /// <summary>
        ///   Gets when VPN is enabled on the device.
        /// </summary>
        ISimpleSetting<bool> VPNEnabled { get; }

        /// <summary>
        ///   Gets the installed wallpaper and its 16-byte MD5 hash of the image's toString().
        /// </summary>
        IBinaryWithHashSetting Wallpaper { get; }

        /// <summary>
        ///   Gets when true the device will rotate its screen when user rotates the device.
        /// </summary>
        ISimpleSetting<bool> AutorotateScreenEnabled { get; }

        /// <summary>
        ///   Gets the list of installed applications.
        /// </summary>
        IList<IInstalledApp> InstalledApps { get; }

        /// <summary>
        ///   Gets the names list of applications for uninstalling silently.
        /// </summary>
        IList<string> UninstallApps { get; }

        /// <summary>
        ///   Gets a list of files containing paths of APK files for installing on device. Path prefix should be
        ///   either file:///,http://, https:// or ftp://.
        /// </summary>
        IList<string> InstallAppPaths { get; }

        /// <summary>
        ///   Gets when true then uninstalling applications is allowed.
        /// </summary>
        ISimpleSetting<bool> UninstallAppEnabled { get; }

        /// <summary>
        ///   Gets the application that the smartbutton starts in case ZentevikDictationRecorder is installed
        ///   or the smartbutton is not configured for desired action. The full package:class path is required here.
        /// </summary>
        ISimpleSetting<string> SmartButtonStartApp { get; }

        /// <summary>
        ///   Gets when true then the location information is allowed.
        /// </summary>
        ISimpleSetting<bool> LocationAccessEnabled { get; }

        /// <summary>
        ///   Gets the screen lock mode that is required for accessing the device screen.
        /// </summary>
        ISimpleSetting<ScreenLockMode> ScreenLockMode { get; }

        /// <summary>
        ///   Gets PIN for locking the screen.
        /// </summary>
        ISimpleSetting<string> ScreenLockPIN { get; }

        /// <summary>
        ///   Gets password for locking the screen.
        /// </summary>
        ISimpleSetting<string> ScreenLockPassword { get; }

        /// <summary>
        ///   Gets when true then an information string is shown on the locked screen.
        /// </summary>
        ISimpleSetting<bool> ShowOwnerInfoOnLockscreen { get; }

        /// <summary>
        ///   Gets the information string that is shown on the locked screen if it's enabled.
        /// </summary>
        ISimpleSetting<string> OwnerInfo { get; }

        /// <summary>
        ///   Gets when true then the code in a password is visible when typing.
        /// </summary>
        ISimpleSetting<bool> VisiblePasswordsEnabled { get; }

        /// <summary>
        ///   Gets when true then installation from unknown sources is allowed.
        /// </summary>
        ISimpleSetting<bool> UnknownSourcesEnabled { get; }

        /// <summary>
        ///   Gets when true then camera is enabled.
        /// </summary>
        ISimpleSetting<bool> CameraEnabled { get; }

        /// <summary>
        ///   Gets the language of the device is display.
        /// </summary>
        ISimpleSetting<Language> Language { get; }

        /// <summary>
        ///   Gets if spell checking is enabled when typing.
        /// </summary>
        ISimpleSetting<bool> SpellCheckerEnabled { get; }

        /// <summary>
        ///   Gets if automatic date and time updating is enabled.
        /// </summary>
        ISimpleSetting<bool> AutomaticDateTimeEnabled { get; }

        /// <summary>
        ///   Gets the NTP server address for updating automatic date and time.
        /// </summary>
        ISimpleSetting<string> NTPServerAddress { get; }

        /// <summary>
        ///   Gets the time zone that the time is shown in on the device.
        /// </summary>
        ISimpleSetting<SpeechAirTimeZone> TimeZone { get; }

        /// <summary>
        ///   Gets when true a 24 hour format is used.
        /// </summary>
        ISimpleSetting<bool> Use24HourFormatEnabled { get; }

        /// <summary>
        ///   Gets the date format that is used on the device.
        /// </summary>
        ISimpleSetting<DateFormat> DateFormat { get; }

        /// <summary>
        ///   Gets when true then developer options is enabled.
        /// </summary>
        ISimpleSetting<bool> DeveloperOptionsEnabled { get; }

        /// <summary>
        ///   Gets current firmware information and path to new firmware file.
        /// </summary>
        IFirmware Firmware { get; }

        /// <summary>
        /// Gets the power saving mode.
        /// </summary>
        ISimpleSetting<PowerSaving> PowerSaving { get; }

        /// <summary>
        /// When set to true Dictation mode is enabled. If unlocked, the user can cancel it on the device 
        /// by pressing the back button, release the USB cable or after timeout.
        /// </summary>
        ISimpleSetting<bool> DictationMode { get; }
    }
}
