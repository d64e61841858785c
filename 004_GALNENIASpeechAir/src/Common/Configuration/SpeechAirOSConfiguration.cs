/*
 * Holds the device configuration as named setting objects, each built in the constructor with a
 * key string, a default value and this configuration as owner. Properties have no setters and
 * return the setting objects themselves, typed by their interfaces. Every getter logs entry, and
 * if an exception occurs it logs it and rethrows. Installed apps come out as a fresh read-only
 * copy, while the two string lists and the WLAN list come out as the live objects.
 * SetInstalledApps and SetWLANs let the adapter side replace the installed apps and WLANs after
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;

using GALNENIA.SpeechAir.Common.Configuration.Setting;
using GALNENIA.SpeechAir.SDK;


namespace GALNENIA.SpeechAir.Common.Configuration
{
	// internal
	internal class SpeechAirOSConfiguration : ConfigurationBase, ISpeechAirOSConfiguration
	{
		/// <summary>
		/// One logger shared by all instances; every getter passes it to SDKLog.Enter and
		/// SDKLog.Exception.
		/// </summary>
		private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger ();

		#region Private fields for properties

		#region Device / PRDM

		/// <summary>
		/// Built with key "PRDMServerAddress" and an empty-string default, and reached only through
		/// an internal property.
		/// </summary>
		private SimpleSetting<string> _PRDMServerAddress;
		/// <summary>
		/// Built with RefreshInterval._8_hours as its default.
		/// </summary>
		private SimpleSetting<RefreshInterval> _PRDMServerPollInterval;

		#endregion Device / PRDM

		#region Network

		/// <summary>
		/// The constructor turns the network switches on by default, except Bluetooth, which starts
		/// false.
		/// </summary>
		private SimpleSetting<bool> _WLANEnabled;
		private SimpleSetting<bool> _UserNetworksEnabled;
		private SimpleSetting<bool> _BluetoothEnabled;
		private SimpleSetting<bool> _VPNEnabled;

		#endregion Network

		#region Display

		/// <summary>
		/// Starts true.
		/// </summary>
		private SimpleSetting<bool> _AutorotateScreenEnabled;
		/// <summary>
		/// The only binary setting here, and it is built with a null default rather than an empty
		/// value.
		/// </summary>
		private BinaryWithHashSetting _Wallpaper;

		#endregion Display

		#region Apps

		/// <summary>
		/// Starts true.
		/// </summary>
		private SimpleSetting<bool> _UninstallAppEnabled;
		/// <summary>
		/// Starts from the fixed string given in the constructor rather than from an empty one.
		/// </summary>
		private SimpleSetting<string> _SmartButtonStartApp;
		private SimpleSetting<bool> _LocationAccessEnabled;
		/// <summary>
		/// Starts at ScreenLockMode.None, and the PIN and password below start as empty strings, so
		/// the defaults configure no screen lock.
		/// </summary>
		private SimpleSetting<ScreenLockMode> _ScreenLockMode;
		private SimpleSetting<string> _ScreenLockPIN;
		private SimpleSetting<string> _ScreenLockPassword;
		/// <summary>
		/// Starts false. It is a separate setting from OwnerInfo, and nothing here links the flag
		/// to the text.
		/// </summary>
		private SimpleSetting<bool> _ShowOwnerInfoOnLockscreen;
		private SimpleSetting<string> _OwnerInfo;

		#endregion Apps

		#region Security

		/// <summary>
		/// Visible passwords and app verification start off. Unknown sources, camera and USB data
		/// transfer start on.
		/// </summary>
		private SimpleSetting<bool> _VisiblePasswordsEnabled;
		private SimpleSetting<bool> _UnknownSourcesEnabled;
		private SimpleSetting<bool> _AppVerificationEnabled;
		private SimpleSetting<bool> _CameraEnabled;
		private SimpleSetting<bool> _USBDataTransferEnabled;

		#endregion Security

		#region Language & input

		/// <summary>
		/// Starts at Language.en_US.
		/// </summary>
		private SimpleSetting<Language> _Language;

		private SimpleSetting<bool> _SpellCheckerEnabled;

		#endregion Language & input

		#region Backup & reset

		/// <summary>
		/// Backup/restore and account setup both start true.
		/// </summary>
		private SimpleSetting<bool> _BackupRestoreEnabled;
		private SimpleSetting<bool> _GoogleAccountSetupEnabled;

		#endregion Backup & reset

		#region Date & time

		/// <summary>
		/// Automatic date and time starts on, with the NTP host given in the constructor. The
		/// 24-hour format also starts on, and the date format starts at DDMMYYYY.
		/// </summary>
		private SimpleSetting<bool> _AutomaticDateTimeEnabled;
		private SimpleSetting<string> _NTPServerAddress;
		private SimpleSetting<SpeechAirTimeZone> _TimeZone;
		private SimpleSetting<bool> _Use24HourFormatEnabled;
		private SimpleSetting<DateFormat> _DateFormat;

		#endregion Date & time

		#region Developer options

		/// <summary>
		/// Starts false.
		/// </summary>
		private SimpleSetting<bool> _DeveloperOptionsEnabled;

		#endregion Developer options

		#region Lists

		/// <summary>
		/// A plain list, not a setting. It starts empty and SetInstalledApps replaces it wholesale.
		/// </summary>
		private List<InstalledApp> _InstalledApps;
		/// <summary>
		/// Each string list gets its own key and this configuration as owner. The getters return
		/// these instances directly, so callers edit them in place.
		/// </summary>
		private StringValidatedList _InstallAppPaths;
		private StringValidatedList _UninstallApps;
		/// <summary>
		/// SetWLANs can replace it, and the WLANs getter returns whichever instance is current.
		/// </summary>
		private WLANList _WLANs;

		#endregion Lists

		#region Firmware

		/// <summary>
		/// Built with this configuration as its only argument; no key is passed.
		/// </summary>
		private Firmware _Firmware;
		#endregion Firmware

		#region Power saving

		/// <summary>
		/// Starts at PowerSaving._6_hours.
		/// </summary>
		private SimpleSetting<PowerSaving> _PowerSaving;
		#endregion Power saving

		#region Dictation mode

		/// <summary>
		/// Starts false.
		/// </summary>
		private SimpleSetting<bool> _DictationMode;
		#endregion Dictation mode

		#endregion Private fields for properties

		#region Public properties

		#region Device / PRDM

		/// <summary>
		/// Internal, so no public interface member can be implemented by it. Like every getter
		/// here, it logs entry, returns the stored setting object and, on an exception, logs it and
		/// rethrows with throw; so the stack trace is kept.
		/// </summary>
		internal ISimpleSetting<string> PRDMServerAddress
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "PRDMServerAddress");
					return _PRDMServerAddress;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		/// <summary>
		/// Internal like PRDMServerAddress. It returns the setting whose default is eight hours.
		/// </summary>
		internal ISimpleSetting<RefreshInterval> PRDMServerPollInterval
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "PRDMServerPollInterval");
					return _PRDMServerPollInterval;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		#endregion Device / PRDM

		#region Network

		/// <summary>
		/// Returns the same setting object on every call, so state held by the setting is shared by
		/// all callers.
		/// </summary>
		public ISimpleSetting<bool> WLANEnabled
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "WLANEnabled");
					return _WLANEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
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
					SDKLog.Enter (logger, "UserNetworksEnabled");
					return _UserNetworksEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		/// <summary>
		/// Returns the current WLANList. After SetWLANs, a caller still holding the old reference
		/// keeps seeing the old list.
		/// </summary>
		public IWLANList WLANs
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "WLANs");
					return _WLANs;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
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
					SDKLog.Enter (logger, "BluetoothEnabled");
					return _BluetoothEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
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
					SDKLog.Enter (logger, "VPNEnabled");
					return _VPNEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		#endregion Network

		#region Display

		/// <summary>
		/// Typed as IBinaryWithHashSetting rather than ISimpleSetting, unlike the other
		/// single-value properties.
		/// </summary>
		public IBinaryWithHashSetting Wallpaper
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "Wallpaper");
					return _Wallpaper;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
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
					SDKLog.Enter (logger, "AutorotateScreenEnabled");
					return _AutorotateScreenEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		#endregion Display

		#region Apps

		/// <summary>
		/// Builds a new view on each call. ToList copies _InstalledApps as IInstalledApp items,
		/// ReadOnlyList copies that list again, and Items wraps the second copy read-only. Callers
		/// cannot add or remove apps, and a list they hold does not follow later changes or a later
		/// SetInstalledApps; the app objects themselves are shared. If _InstalledApps is null,
		/// ToList throws ArgumentNullException, which is logged and rethrown.
		/// </summary>
		public IList<IInstalledApp> InstalledApps
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "InstalledApps");
					var returnList = new ReadOnlyList<IInstalledApp>(_InstalledApps.ToList<IInstalledApp>());
					return returnList.Items;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		/// <summary>
		/// Returns the live StringValidatedList, so additions and removals go straight into this
		/// configuration, unlike InstalledApps.
		/// </summary>
		public IList<string> UninstallApps
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "UninstallApps");
					return _UninstallApps;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		/// <summary>
		/// Like UninstallApps, this returns the live list, not a copy.
		/// </summary>
		public IList<string> InstallAppPaths
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "InstallAppPaths");
					return _InstallAppPaths;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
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
					SDKLog.Enter (logger, "UninstallAppEnabled");
					return _UninstallAppEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		/// <summary>
		/// Its default is the package-style string set in the constructor, and nothing here checks
		/// the value against InstalledApps.
		/// </summary>
		public ISimpleSetting<string> SmartButtonStartApp
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "SmartButtonStartApp");
					return _SmartButtonStartApp;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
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
					SDKLog.Enter (logger, "LocationAccessEnabled");
					return _LocationAccessEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		/// <summary>
		/// Mode, PIN and password are three independent settings, and this class does nothing to
		/// keep them consistent with one another.
		/// </summary>
		public ISimpleSetting<ScreenLockMode> ScreenLockMode
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "ScreenLockMode");
					return _ScreenLockMode;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		/// <summary>
		/// Starts as an empty string.
		/// </summary>
		public ISimpleSetting<string> ScreenLockPIN
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "ScreenLockPIN");
					return _ScreenLockPIN;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		public ISimpleSetting<string> ScreenLockPassword
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "ScreenLockPassword");
					return _ScreenLockPassword;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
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
					SDKLog.Enter (logger, "ShowOwnerInfoOnLockscreen");
					return _ShowOwnerInfoOnLockscreen;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		/// <summary>
		/// Starts as an empty string.
		/// </summary>
		public ISimpleSetting<string> OwnerInfo
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "OwnerInfo");
					return _OwnerInfo;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		#endregion Apps

		#region Security

		public ISimpleSetting<bool> VisiblePasswordsEnabled
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "VisiblePasswordsEnabled");
					return _VisiblePasswordsEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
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
					SDKLog.Enter (logger, "UnknownSourcesEnabled");
					return _UnknownSourcesEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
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
					SDKLog.Enter (logger, "AppVerificationEnabled");
					return _AppVerificationEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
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
					SDKLog.Enter (logger, "CameraEnabled");
					return _CameraEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		/// <summary>
		/// Declared internal while the other security switches are public, like the two PRDM
		/// settings.
		/// </summary>
		internal ISimpleSetting<bool> USBDataTransferEnabled 
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "USBDataTransferEnabled");
					return _USBDataTransferEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		#endregion Security

		#region Language & input

		/// <summary>
		/// Returns the setting that starts at en_US.
		/// </summary>
		public ISimpleSetting<Language> Language
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "Language");
					return _Language;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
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
					SDKLog.Enter (logger, "SpellCheckerEnabled");
					return _SpellCheckerEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		#endregion Language & input

		#region Backup & reset

		public ISimpleSetting<bool> BackupRestoreEnabled
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "BackupRestoreEnabled");
					return _BackupRestoreEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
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
					SDKLog.Enter (logger, "GoogleAccountSetupEnabled");
					return _GoogleAccountSetupEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}
		#endregion Backup & reset

		#region Date & time

		public ISimpleSetting<bool> AutomaticDateTimeEnabled
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "AutomaticDateTimeEnabled");
					return _AutomaticDateTimeEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		/// <summary>
		/// A plain string setting whose default is the NTP host named in the constructor; no
		/// address format is checked here.
		/// </summary>
		public ISimpleSetting<string> NTPServerAddress
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "NTPServerAddress");
					return _NTPServerAddress;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}
		/// <summary>
		/// Typed by SpeechAirTimeZone, not a system time-zone type. It starts at
		/// GMT_plus100_Amsterdam_Berlin.
		/// </summary>
		public ISimpleSetting<SpeechAirTimeZone> TimeZone
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "TimeZone");
					return _TimeZone;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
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
					SDKLog.Enter (logger, "Use24HourFormatEnabled");
					return _Use24HourFormatEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}
		/// <summary>
		/// Typed by the SDK DateFormat enum and starts at DDMMYYYY.
		/// </summary>
		public ISimpleSetting<DateFormat> DateFormat
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "DateFormat");
					return _DateFormat;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}
		#endregion Date & time

		#region Developer options

		public ISimpleSetting<bool> DeveloperOptionsEnabled
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "DeveloperOptionsEnabled");
					return _DeveloperOptionsEnabled;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}
		#endregion Developer options

		#region Firmware

		/// <summary>
		/// Returns the Firmware made in the constructor. Only the constructor assigns _Firmware, so
		/// this is the same instance for the life of the configuration.
		/// </summary>
		public IFirmware Firmware
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "Firmware");
					return _Firmware;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		#endregion Firmware

		#region Power saving

		/// <summary>
		/// Returns the setting that starts at six hours.
		/// </summary>
		public ISimpleSetting<PowerSaving> PowerSaving
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "PowerSaving");
					return _PowerSaving;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		#endregion Power saving

		#region Dictation mode

		/// <summary>
		/// Returns the setting that starts false.
		/// </summary>
		public ISimpleSetting<bool> DictationMode
		{
			get
			{
				try
				{
					SDKLog.Enter (logger, "DictationMode");
					return _DictationMode;
				}
				catch (Exception e)
				{
					SDKLog.Exception (logger, e);
					throw;
				}
			}
		}

		#endregion Dictation mode

		#endregion Public properties

		#region Constructors

		/// <summary>
		/// base(context) runs first, then every member is created. Each SimpleSetting gets a key
		/// string equal to its property name, its default and this instance. WLANList takes an
		/// ISDKContext and receives this, so the configuration itself is the context for the lists
		/// and firmware.
		/// </summary>
		public SpeechAirOSConfiguration (ISDKContext context) : base (context)
		{
			// String settings start empty rather than null, except SmartButtonStartApp and
			// NTPServerAddress, which get fixed defaults.
			_PRDMServerAddress = new SimpleSetting<string> ("PRDMServerAddress", "", this);
			_PRDMServerPollInterval = new SimpleSetting<RefreshInterval> ("PRDMServerPollInterval", RefreshInterval._8_hours, this);
			_WLANEnabled = new SimpleSetting<bool> ("WLANEnabled", true, this);
			_UserNetworksEnabled = new SimpleSetting<bool> ("UserNetworksEnabled", true, this);
			_BluetoothEnabled = new SimpleSetting<bool> ("BluetoothEnabled", false, this);
			_VPNEnabled = new SimpleSetting<bool> ("VPNEnabled", true, this);
			_AutorotateScreenEnabled = new SimpleSetting<bool> ("AutorotateScreenEnabled", true, this);
			_UninstallAppEnabled = new SimpleSetting<bool> ("UninstallAppEnabled", true, this);
			_SmartButtonStartApp = new SimpleSetting<string> ("SmartButtonStartApp", "com.speech", this);
			_LocationAccessEnabled = new SimpleSetting<bool> ("LocationAccessEnabled", true, this);
			// Enum defaults are fully qualified with the SDK namespace because the properties of
			// the same names would otherwise hide the enum types inside this class.
			_ScreenLockMode = new SimpleSetting<ScreenLockMode> ("ScreenLockMode", GALNENIA.SpeechAir.SDK.ScreenLockMode.None, this);
			_ScreenLockPIN = new SimpleSetting<string> ("ScreenLockPIN", "", this);
			_ScreenLockPassword = new SimpleSetting<string> ("ScreenLockPassword", "", this);
			_ShowOwnerInfoOnLockscreen = new SimpleSetting<bool> ("ShowOwnerInfoOnLockscreen", false, this);
			_OwnerInfo = new SimpleSetting<string> ("OwnerInfo", "", this);
			_VisiblePasswordsEnabled = new SimpleSetting<bool> ("VisiblePasswordsEnabled", false, this);
			_UnknownSourcesEnabled = new SimpleSetting<bool> ("UnknownSourcesEnabled", true, this);
			_AppVerificationEnabled = new SimpleSetting<bool> ("AppVerificationEnabled", false, this);
			_CameraEnabled = new SimpleSetting<bool> ("CameraEnabled", true, this);
			_USBDataTransferEnabled = new SimpleSetting<bool> ("USBDataTransferEnabled", true, this);
			_Language = new SimpleSetting<Language> ("Language", GALNENIA.SpeechAir.SDK.Language.en_US, this);
			_SpellCheckerEnabled = new SimpleSetting<bool> ("SpellCheckerEnabled", true, this);
			_BackupRestoreEnabled = new SimpleSetting<bool> ("BackupRestoreEnabled", true, this);
			_GoogleAccountSetupEnabled = new SimpleSetting<bool>("GoogleAccountSetupEnabled", true, this);
			_AutomaticDateTimeEnabled = new SimpleSetting<bool> ("AutomaticDateTimeEnabled", true, this);
			_NTPServerAddress = new SimpleSetting<string> ("NTPServerAddress", "2.android.pool.ntp.org", this);
			_TimeZone = new SimpleSetting<SpeechAirTimeZone> ("TimeZone", SpeechAirTimeZone.GMT_plus100_Amsterdam_Berlin, this);
			_Use24HourFormatEnabled = new SimpleSetting<bool> ("Use24HourFormatEnabled", true, this);
			_DateFormat = new SimpleSetting<DateFormat> ("DateFormat", GALNENIA.SpeechAir.SDK.DateFormat.DDMMYYYY, this);
			_DeveloperOptionsEnabled = new SimpleSetting<bool> ("DeveloperOptionsEnabled", false, this);
			_PowerSaving = new SimpleSetting<PowerSaving> ("PowerSaving", GALNENIA.SpeechAir.SDK.PowerSaving._6_hours, this);
			_DictationMode = new SimpleSetting<bool> ("DictationMode", false, this);

			// Next come the members that are not SimpleSettings: the wallpaper with a null
			// default, an empty installed-app list, the two keyed string lists, and the WLAN list
			// and firmware, which take only this configuration.
			_Wallpaper = new BinaryWithHashSetting("Wallpaper", null, this);
			_InstalledApps = new List<InstalledApp>();
			_InstallAppPaths = new StringValidatedList(this, "InstallAppPaths");
			_UninstallApps = new StringValidatedList (this, "UninstallApps");
			_WLANs = new WLANList (this);
			_Firmware = new Firmware (this);
		}

		#endregion Constructors

		#region MDMAdapter-side methods

		/// <summary>
		/// Stores the caller's list itself, not a copy, so later changes the caller makes show up
		/// on the next InstalledApps read. A null list is stored as-is and makes that getter throw.
		/// </summary>
		internal void SetInstalledApps (List<InstalledApp> installedApps)
		{
			_InstalledApps = installedApps;
		}

		/// <summary>
		/// Swaps in another WLANList. The old list is left unchanged, and the new one keeps
		/// whatever context it was built with.
		/// </summary>
		internal void SetWLANs (WLANList wlans)
		{
			_WLANs = wlans;
		}

		#endregion MDMAdapter-side methods
	} // class SpeechAirOSConfiguration
} // namespace GALNENIA.SpeechAir.Common.Configuration
