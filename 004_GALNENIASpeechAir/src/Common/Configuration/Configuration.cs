/*
 * Holds a device configuration as named settings with default values, plus lists of apps and
 * wireless networks that enforce lock rules. SpeechAirOSConfiguration creates every setting in its
 * constructor and passes itself as the owning context. Each getter logs entry, returns its field,
 * and logs and rethrows any exception. Installed apps are handed out as a read-only snapshot built
 * by ReadOnlyList, while the string lists and the WLAN list are handed out as the live objects.
 * WLANList blocks the plain List mutators and takes additions through Add(WLAN, bool), which
 * checks the control mode, rejects duplicate SSIDs and links each entry back to the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Common.Configuration.Setting;

namespace GALNENIA.SpeechAir.Common.Configuration
{
    /// <summary>
    /// Wraps a private copy of the given list and exposes it only as a read-only view, so a caller
    /// can neither change the snapshot nor see later changes to the source list.
    /// </summary>
    internal class ReadOnlyList<T>
    {
        private readonly static NLog.ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
        /// <summary>
        /// The private copy made by the constructor; nothing in this class writes to it afterwards.
        /// </summary>
        List<T> _Items;
        public IList<T> Items
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "Items");
                    // AsReadOnly returns a wrapper over _Items, and adding, removing or assigning
                    // through the returned IList throws NotSupportedException. Because _Items is a
                    // private copy, what the wrapper shows never changes after construction.
                    return _Items.AsReadOnly();
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ReadOnlyList(List<T> list)
        {
            // Copying the elements keeps later edits to the argument out of Items; a null argument
            // makes the List constructor throw ArgumentNullException.
            _Items = new List<T>(list);
        }
    }

    /// <summary>
    /// Within this class, every setting field is assigned once in the constructor, except the
    /// installed-app list and the WLAN list, which SetInstalledApps and SetWLANs can replace later.
    /// </summary>
    internal class SpeechAirOSConfiguration : ConfigurationBase, ISpeechAirOSConfiguration
    {
        private readonly static NLog.ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
        /// <summary>
        /// Each SimpleSetting pairs a name string with a default value and this configuration as
        /// its owner. The getters below return these same instances on every read, never a copy.
        /// </summary>
        SimpleSetting<String> _PRDMServerAddress;
        SimpleSetting<RefreshInterval> _PRDMServerPollInterval;
        SimpleSetting<bool> _WLANEnabled;
        SimpleSetting<bool> _UserNetworksEnabled;
        SimpleSetting<bool> _BluetoothEnabled;
        SimpleSetting<bool> _VPNEnabled;
        SimpleSetting<bool> _AutorotateScreenEnabled;
        SimpleSetting<bool> _UninstallAppEnabled;
        SimpleSetting<String> _SmartButtonStartApp;
        SimpleSetting<bool> _LocationAccessEnabled;
        SimpleSetting<ScreenLockMode> _ScreenLockMode;
        SimpleSetting<String> _ScreenLockPIN;
        SimpleSetting<String> _ScreenLockPassword;
        SimpleSetting<bool> _ShowOwnerInfoOnLockscreen;
        SimpleSetting<String> _OwnerInfo;
        SimpleSetting<bool> _VisiblePasswordsEnabled;
        SimpleSetting<bool> _UnknownSourcesEnabled;
        SimpleSetting<bool> _AppVerificationEnabled;
        SimpleSetting<bool> _CameraEnabled;
        SimpleSetting<bool> _USBDataTransferEnabled;
        SimpleSetting<Language> _Language;
        SimpleSetting<bool> _SpellCheckerEnabled;
        SimpleSetting<bool> _BackupRestoreEnabled;
        SimpleSetting<bool> _GoogleAccountSetupEnabled;
        SimpleSetting<bool> _AutomaticDateTimeEnabled;
        SimpleSetting<String> _NTPServerAddress;
        SimpleSetting<SpeechAirTimeZone> _TimeZone;
        SimpleSetting<bool> _Use24HourFormatEnabled;
        SimpleSetting<DateFormat> _DateFormat;
        SimpleSetting<bool> _DeveloperOptionsEnabled;
        /// <summary>
        /// Created with a null default in the constructor, unlike the simple settings, which all
        /// get a non-null default.
        /// </summary>
        BinaryWithHashSetting _Wallpaper;
        /// <summary>
        /// Holds concrete InstalledApp items. The InstalledApps getter turns them into
        /// IInstalledApp entries in a fresh read-only copy on each read.
        /// </summary>
        List<InstalledApp> _InstalledApps;
        /// <summary>
        /// Both string lists are created with this configuration and a name. Their getters return
        /// them directly, so edits made through InstallAppPaths or UninstallApps act on these
        /// stored lists.
        /// </summary>
        StringValidatedList _InstallAppPaths;
        StringValidatedList _UninstallApps;
        /// <summary>
        /// Replaced as a whole by SetWLANs; the WLANs getter returns whichever instance is current
        /// at the time of the read.
        /// </summary>
        WLANList _WLANs;
        /// <summary>
        /// Built once in the constructor with this configuration as its context and returned as is
        /// by the Firmware getter.
        /// </summary>
        Firmware _Firmware;
        SimpleSetting<PowerSaving> _PowerSaving;
        SimpleSetting<bool> _DictationMode;
        /// <summary>
        /// Declared internal, so code outside the assembly cannot reach it, unlike the public
        /// setting getters. PRDMServerPollInterval and USBDataTransferEnabled are internal in the
        /// same way.
        /// </summary>
        internal ISimpleSetting<String> PRDMServerAddress
        {
            get
            {
                // Every getter repeats this pattern: log entry by property name, return the field,
                // and on any exception log it and rethrow with a bare throw, which keeps the
                // original stack trace.
                try
                {
                    SDKLog.Enter(logger, "PRDMServerAddress");
                    return _PRDMServerAddress;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        internal ISimpleSetting<RefreshInterval> PRDMServerPollInterval
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "PRDMServerPollInterval");
                    return _PRDMServerPollInterval;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> WLANEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "WLANEnabled");
                    return _WLANEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> UserNetworksEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "UserNetworksEnabled");
                    return _UserNetworksEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        /// <summary>
        /// Returns the current WLANList instance itself, not a copy. After SetWLANs runs, the next
        /// read returns the replacement list.
        /// </summary>
        public IWLANList WLANs
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "WLANs");
                    return _WLANs;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> BluetoothEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "BluetoothEnabled");
                    return _BluetoothEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> VPNEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "VPNEnabled");
                    return _VPNEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public IBinaryWithHashSetting Wallpaper
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "Wallpaper");
                    return _Wallpaper;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> AutorotateScreenEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "AutorotateScreenEnabled");
                    return _AutorotateScreenEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        /// <summary>
        /// Each read builds a new snapshot in three steps: ToList casts each InstalledApp to
        /// IInstalledApp into a new list, ReadOnlyList copies that list once more, and Items wraps
        /// the copy. Two reads therefore give two independent views. If _InstalledApps is null,
        /// ToList throws ArgumentNullException, which is logged and rethrown.
        /// </summary>
        public IList<IInstalledApp> InstalledApps
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "InstalledApps");
                    return new ReadOnlyList<IInstalledApp>(_InstalledApps.ToList<IInstalledApp>()).Items;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        /// <summary>
        /// Unlike InstalledApps, the stored StringValidatedList is returned as is, so callers edit
        /// it in place.
        /// </summary>
        public IList<String> UninstallApps
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "UninstallApps");
                    return _UninstallApps;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public IList<String> InstallAppPaths
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "InstallAppPaths");
                    return _InstallAppPaths;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> UninstallAppEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "UninstallAppEnabled");
                    return _UninstallAppEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<String> SmartButtonStartApp
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "SmartButtonStartApp");
                    return _SmartButtonStartApp;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> LocationAccessEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "LocationAccessEnabled");
                    return _LocationAccessEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<ScreenLockMode> ScreenLockMode
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "ScreenLockMode");
                    return _ScreenLockMode;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<String> ScreenLockPIN
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "ScreenLockPIN");
                    return _ScreenLockPIN;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<String> ScreenLockPassword
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "ScreenLockPassword");
                    return _ScreenLockPassword;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> ShowOwnerInfoOnLockscreen
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "ShowOwnerInfoOnLockscreen");
                    return _ShowOwnerInfoOnLockscreen;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<String> OwnerInfo
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "OwnerInfo");
                    return _OwnerInfo;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> VisiblePasswordsEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "VisiblePasswordsEnabled");
                    return _VisiblePasswordsEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> UnknownSourcesEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "UnknownSourcesEnabled");
                    return _UnknownSourcesEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> AppVerificationEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "AppVerificationEnabled");
                    return _AppVerificationEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> CameraEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "CameraEnabled");
                    return _CameraEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        internal ISimpleSetting<bool> USBDataTransferEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "USBDataTransferEnabled");
                    return _USBDataTransferEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<Language> Language
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "Language");
                    return _Language;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> SpellCheckerEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "SpellCheckerEnabled");
                    return _SpellCheckerEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> BackupRestoreEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "BackupRestoreEnabled");
                    return _BackupRestoreEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> GoogleAccountSetupEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "GoogleAccountSetupEnabled");
                    return _GoogleAccountSetupEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> AutomaticDateTimeEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "AutomaticDateTimeEnabled");
                    return _AutomaticDateTimeEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<String> NTPServerAddress
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "NTPServerAddress");
                    return _NTPServerAddress;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<SpeechAirTimeZone> TimeZone
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "TimeZone");
                    return _TimeZone;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> Use24HourFormatEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "Use24HourFormatEnabled");
                    return _Use24HourFormatEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<DateFormat> DateFormat
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "DateFormat");
                    return _DateFormat;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> DeveloperOptionsEnabled
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "DeveloperOptionsEnabled");
                    return _DeveloperOptionsEnabled;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public IFirmware Firmware
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "Firmware");
                    return _Firmware;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<PowerSaving> PowerSaving
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "PowerSaving");
                    return _PowerSaving;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }
        public ISimpleSetting<bool> DictationMode
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "DictationMode");
                    return _DictationMode;
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// ConfigurationBase is initialized from the context before any setting below is created
        /// with this as its owner. The values passed here are what each setting holds from the
        /// start. For example, WLANEnabled starts true and BluetoothEnabled starts false.
        /// </summary>
        public SpeechAirOSConfiguration(ISDKContext context)
            : base(context)
        {
            // Each name string matches the property that exposes the setting, and the second
            // argument is its default. The server address, lock PIN, lock password and owner text
            // all start as empty strings, not null.
            _PRDMServerAddress = new SimpleSetting<String>("PRDMServerAddress", "", this);
            _PRDMServerPollInterval = new SimpleSetting<RefreshInterval>("PRDMServerPollInterval", RefreshInterval._8_hours, this);

            _WLANEnabled = new SimpleSetting<bool>("WLANEnabled", true, this);
            _UserNetworksEnabled = new SimpleSetting<bool>("UserNetworksEnabled", true, this);
            _BluetoothEnabled = new SimpleSetting<bool>("BluetoothEnabled", false, this);
            _VPNEnabled = new SimpleSetting<bool>("VPNEnabled", true, this);

            _AutorotateScreenEnabled = new SimpleSetting<bool>("AutorotateScreenEnabled", true, this);
            _UninstallAppEnabled = new SimpleSetting<bool>("UninstallAppEnabled", true, this);
            _SmartButtonStartApp = new SimpleSetting<String>("SmartButtonStartApp", "com.speech", this);
            _LocationAccessEnabled = new SimpleSetting<bool>("LocationAccessEnabled", true, this);
            _ScreenLockMode = new SimpleSetting<ScreenLockMode>("ScreenLockMode", GALNENIA.SpeechAir.SDK.ScreenLockMode.None, this);
            _ScreenLockPIN = new SimpleSetting<String>("ScreenLockPIN", "", this);
            _ScreenLockPassword = new SimpleSetting<String>("ScreenLockPassword", "", this);
            _ShowOwnerInfoOnLockscreen = new SimpleSetting<bool>("ShowOwnerInfoOnLockscreen", false, this);
            _OwnerInfo = new SimpleSetting<String>("OwnerInfo", "", this);
            _VisiblePasswordsEnabled = new SimpleSetting<bool>("VisiblePasswordsEnabled", false, this);
            _UnknownSourcesEnabled = new SimpleSetting<bool>("UnknownSourcesEnabled", true, this);
            _AppVerificationEnabled = new SimpleSetting<bool>("AppVerificationEnabled", false, this);
            _CameraEnabled = new SimpleSetting<bool>("CameraEnabled", true, this);
            _USBDataTransferEnabled = new SimpleSetting<bool>("USBDataTransferEnabled", true, this);
            // Language, TimeZone and DateFormat default to fixed enum members chosen here. They do
            // not depend on the culture or time zone of the machine running the code.
            _Language = new SimpleSetting<Language>("Language", GALNENIA.SpeechAir.SDK.Language.en_US, this);
            _SpellCheckerEnabled = new SimpleSetting<bool>("SpellCheckerEnabled", true, this);
            _BackupRestoreEnabled = new SimpleSetting<bool>("BackupRestoreEnabled", true, this);
            _GoogleAccountSetupEnabled = new SimpleSetting<bool>("GoogleAccountSetupEnabled", true, this);
            _AutomaticDateTimeEnabled = new SimpleSetting<bool>("AutomaticDateTimeEnabled", true, this);
            _NTPServerAddress = new SimpleSetting<String>("NTPServerAddress", "2.android.pool.ntp.org", this);
            _TimeZone = new SimpleSetting<GALNENIA.SpeechAir.SDK.SpeechAirTimeZone>("TimeZone", SpeechAirTimeZone.GMT_plus100_Amsterdam_Berlin, this);
            _Use24HourFormatEnabled = new SimpleSetting<bool>("Use24HourFormatEnabled", true, this);
            _DateFormat = new SimpleSetting<DateFormat>("DateFormat", GALNENIA.SpeechAir.SDK.DateFormat.DDMMYYYY, this);
            _DeveloperOptionsEnabled = new SimpleSetting<bool>("DeveloperOptionsEnabled", false, this);
            _PowerSaving = new SimpleSetting<PowerSaving>("PowerSaving", GALNENIA.SpeechAir.SDK.PowerSaving._6_hours, this);
            _DictationMode = new SimpleSetting<bool>("DictationMode", false, this);

            // The wallpaper default is null rather than an empty array, so no image data exists
            // until one is set.
            _Wallpaper = new BinaryWithHashSetting("Wallpaper", null, this);

            // Starts empty; SetInstalledApps can later replace it with a caller's list.
            _InstalledApps = new List<InstalledApp>();
            // Each string list is given the same name as the property that exposes it.
            _InstallAppPaths = new StringValidatedList(this, "InstallAppPaths");
            _UninstallApps = new StringValidatedList(this, "UninstallApps");
            // WLANList and Firmware receive this configuration as their ISDKContext. The WLAN list
            // therefore reads this configuration's Mode for its lock checks on each add and
            // remove.
            _WLANs = new WLANList(this);
            _Firmware = new Firmware(this);
        }

        /// <summary>
        /// Stores the caller's list by reference, not a copy, so later edits to that list appear in
        /// InstalledApps reads made afterwards. A null argument is accepted here and makes the next
        /// InstalledApps read throw.
        /// </summary>
        internal void SetInstalledApps(List<InstalledApp> installedApps)
        {
            _InstalledApps = installedApps;
        }

        /// <summary>
        /// Swaps the list that the WLANs getter returns. Entries already in the new list keep the
        /// context and list links they were built with; nothing here relinks them.
        /// </summary>
        internal void SetWLANs(WLANList wlans)
        {
            _WLANs = wlans;
        }
    }

    /// <summary>
    /// Blocks the List mutators that would skip its checks and offers Add(WLAN, bool) instead. The
    /// blocking members use new, not override, so they apply only when the object is used through a
    /// WLANList-typed reference. Calls made through the List&lt;ICompositeSetting&lt;WLAN&gt;&gt;
    /// base type reach the base members.
    /// </summary>
    internal class WLANList : List<ICompositeSetting<WLAN>>, IWLANList
    {
        private readonly static NLog.ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
        new public ICompositeSetting<WLAN> this[int index]
        {
            get
            {
                try
                {
                    // Logs the index first. base[index] then throws ArgumentOutOfRangeException
                    // for an index below 0 or not less than Count, which the catch logs and
                    // rethrows.
                    SDKLog.Enter(logger, "indexer", null, index);
                    return base[index];
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex);
                    throw;
                }
            }
            // Replacing an entry is not allowed. The setter logs and then always throws
            // NotSupportedException, so the contents change only through Add, Remove and RemoveAt.
            set
            {
                SDKLog.Enter(logger, "indexer", null, index, value);
                NotSupportedException ex = new NotSupportedException();
                SDKLog.Exception(logger, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Read on every locked add and every removal, so the mode in force at the time of the call
        /// decides what is allowed.
        /// </summary>
        private ISDKContext _Context;

        public WLANList(ISDKContext context)
        {
            _Context = context;
        }

        /// <summary>
        /// Always throws, because a bare composite setting brings no WLAN to check for a duplicate
        /// SSID or to link back to this list.
        /// </summary>
        new public void Add(ICompositeSetting<WLAN> item)
        {
            SDKLog.Enter(logger, "Add");
            NotSupportedException ex = new NotSupportedException("Use Add (WLAN) instead.");
            SDKLog.Exception(logger, ex);
            throw ex;
        }

        /// <summary>
        /// Only MasterLockEnabled mode allows adding a locked entry; an unlocked entry is accepted
        /// in any mode. For example, Add(net, true) in MasterLockDisabled mode throws
        /// InvalidOperationException and leaves the list unchanged, while Add(net, false) goes on
        /// to the SSID check.
        /// </summary>
        public void Add(WLAN item, bool locked)
        {
            try
            {
                SDKLog.Enter(logger, "Add", null, locked);
                // The mode check runs before the SSID check. So a locked duplicate added in the
                // wrong mode reports the mode error, not the duplicate.
                if (locked && _Context.Mode != SpeechAirControlMode.MasterLockEnabled)
                {
                    throw new InvalidOperationException("Lock is not supported in MasterLockDisabled mode.");
                }

                AddWithoutLockEnabledCheck(item, locked);
            }
            catch (Exception ex)
            {
                SDKLog.Exception(logger, ex);
                throw;
            }
        }

        /// <summary>
        /// Skips the mode check, so internal code can add locked entries in any mode. The SSID
        /// uniqueness check, the linking and the logging still apply.
        /// </summary>
        internal void AddWithoutLockEnabledCheck(WLAN item, bool locked)
        {
            try
            {
                SDKLog.Enter(logger, "AddWithoutLockEnabledCheck", null, locked);
                // Compares SSIDs with ==. With one entry whose SSID is "Office", adding another
                // "Office" throws ArgumentException naming item, and the list keeps one entry. On
                // an empty list the lambda never runs.
                if (this.Any(w => w.Value.SSID == item.SSID))
                {
                    throw new ArgumentException("SSID must be unique.", "item");
                }

                // The wrapper takes the SSID as its name and a fresh WLAN as its default before
                // the caller's item is set as its value.
                CompositeSetting<WLAN> wlan = new CompositeSetting<WLAN>(item.SSID, new WLAN(), _Context);
                wlan.Value = item;
                wlan.SetLocked(locked);
                // The item and its wrapper are linked both ways, and the value is told which list
                // owns it. base.Add runs last, so a failure in any earlier step leaves the list
                // unchanged.
                item.SetSettingBase(wlan);
                wlan.Value.setList(this);
                base.Add(wlan);
            }
            catch (Exception ex)
            {
                SDKLog.Exception(logger, ex);
                throw;
            }
        }

        /// <summary>
        /// Always throws NotSupportedException; Add appends instead, so entries cannot be placed at
        /// a chosen position.
        /// </summary>
        new public void Insert(int index, ICompositeSetting<WLAN> item)
        {
            SDKLog.Enter(logger, "Insert", null, index);
            NotSupportedException ex = new NotSupportedException("The order of the networks does not matter.");
            SDKLog.Exception(logger, ex);
            throw ex;
        }

        /// <summary>
        /// Removal is blocked only for a locked entry in MasterLockDisabled mode. In any other
        /// mode, or for an unlocked entry, base.Remove runs and returns false if the item is not in
        /// the list. Locked is read before membership is checked, so a locked item that is not in
        /// the list still throws in that mode.
        /// </summary>
        new public bool Remove(ICompositeSetting<WLAN> item)
        {
            // The && stops at the mode test in other modes, so Locked is not read there and a null
            // item reaches base.Remove, which returns false. In MasterLockDisabled mode, reading
            // Locked on a null item throws NullReferenceException.
            if (_Context.Mode == SpeechAirControlMode.MasterLockDisabled && item.Locked)
            {
                throw new InvalidOperationException("Cannot remove a locked WLAN in MasterLockDisabled mode.");
            }
            return base.Remove(item);
        }

        new public void RemoveAt(int index)
        {
            // Reads the entry through the logging indexer to check its lock. In MasterLockDisabled
            // mode a bad index throws ArgumentOutOfRangeException from the indexer; in other modes
            // base.RemoveAt throws it instead.
            if (_Context.Mode == SpeechAirControlMode.MasterLockDisabled && this[index].Locked)
            {
                throw new InvalidOperationException("Cannot remove a locked WLAN in MasterLockDisabled mode.");
            }
            base.RemoveAt(index);
        }
    }

}
